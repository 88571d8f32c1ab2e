/*
 * Describes multi-line text columns as non-custom nvarchar columns with a default length of 512,
 * eight times the 64 used for single-line text.
 */
namespace TorvoBex.CF.CustomColumns
{
    public class MTextCustomColumnData : BaseCustomColumnProp
    {
        public MTextCustomColumnData(string valueType)
            : base(valueType)
        {
        }

        public override bool IsCustom
        {
            get { return false; }
        }

        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        public override string GetDefaultLength()
        {
            return "512";
        }
    }
}
