/*
 * Describes single-line text columns as non-custom nvarchar columns with a default length of 64;
 * the factory also returns this type for the PrimaryKey name.
 */
namespace TorvoBex.CF.CustomColumns
{
    public class TextCustomColumnData : BaseCustomColumnProp
    {

        public TextCustomColumnData(string valueType)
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
            return "64";
        }
    }
}
