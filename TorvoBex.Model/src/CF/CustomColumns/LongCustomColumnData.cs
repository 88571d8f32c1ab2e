/*
 * Describes integer columns as non-custom bigint columns with an empty default length, which
 * matches Long being listed in FormDefineColumnType.GetNoLengthTypes.
 */
namespace TorvoBex.CF.CustomColumns
{
    public class LongCustomColumnData : BaseCustomColumnProp
    {
        public LongCustomColumnData(string valueType)
            : base(valueType)
        {
        }

        public override bool IsCustom
        {
            get { return false; }
        }

        public override string GetDataColumnType()
        {
            return "bigint";
        }

        public override string GetDefaultLength()
        {
            return string.Empty;
        }
    }
}
