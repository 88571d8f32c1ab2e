/*
 * Describes boolean columns as non-custom bit columns with an empty default length, which matches
 * Bool being listed in FormDefineColumnType.GetNoLengthTypes.
 */
namespace TorvoBex.CF.CustomColumns
{
    public class BoolCustomColumnData : BaseCustomColumnProp
    {
        public BoolCustomColumnData(string valueType)
            : base(valueType)
        {
        }

        public override bool IsCustom
        {
            get { return false; }
        }

        public override string GetDataColumnType()
        {
            return "bit";
        }

        public override string GetDefaultLength()
        {
            return string.Empty;
        }
    }
}
