/*
 * Describes date columns as non-custom datetime columns with an empty default length, which
 * matches Date being listed in FormDefineColumnType.GetNoLengthTypes.
 */
namespace TorvoBex.CF.CustomColumns
{
    public class DateCustomColumnData : BaseCustomColumnProp
    {
        public DateCustomColumnData(string valueType)
            : base(valueType)
        {
        }

        public override bool IsCustom
        {
            get { return false; }
        }

        public override string GetDataColumnType()
        {
            return "datetime";
        }

        public override string GetDefaultLength()
        {
            return string.Empty;
        }
    }
}
