/*
 * Describes key columns as non-custom varchar columns with a default length of 36, unlike the
 * nvarchar types used by the other text-like columns.
 */
namespace TorvoBex.CF.CustomColumns
{
    public class PrimaryKeyCustomColumnData : BaseCustomColumnProp
    {
        public PrimaryKeyCustomColumnData(string valueType)
            : base(valueType)
        {
        }

        public override bool IsCustom
        {
            get { return false; }
        }

        public override string GetDataColumnType()
        {
            return "varchar";
        }

        public override string GetDefaultLength()
        {
            return "36";
        }
    }
}
