/*
 * Describes decimal columns as non-custom numeric columns whose default length "18,4" gives
 * precision and scale together rather than a single size.
 */
namespace TorvoBex.CF.CustomColumns
{
    public class DecimalCustomColumnData : BaseCustomColumnProp
    {
        public DecimalCustomColumnData(string valueType)
            : base(valueType)
        {
        }

        public override bool IsCustom
        {
            get { return false; }
        }

        public override string GetDataColumnType()
        {
            return "numeric";
        }

        public override string GetDefaultLength()
        {
            return "18,4";
        }
    }
}
