/*
 * Describes the budget-detail column type as a custom column (IsCustom is true), stored as
 * nvarchar with a default length of 32, with a fixed set of option columns.
 */
using System.Collections.Generic;

namespace TorvoBex.CF
{
    internal class BudgetDetailCustomColumnData : BaseCustomColumnProp
    {
        public BudgetDetailCustomColumnData(string valueType)
            : base(valueType)
        {
        }

        public override bool IsCustom
        {
            get { return true; }
        }

        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        public override string GetDefaultLength()
        {
            return "32";
        }
        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                // A new list is built on every read, so changes made to the returned collection
                // are lost. All six entries leave isShowMain and isPrimary at false.
                return new List<OptionColumn>()
                {
                    new OptionColumn("aaa","bbb"),
                    new OptionColumn("aaa","bbb"),
                    new OptionColumn("aaa","bbb"),
                    new OptionColumn("aaa","bbb"),
                    new OptionColumn("aaa","bbb"),
                    new OptionColumn("ccc","ddd")                 
               };
            }
        }
    }
}
