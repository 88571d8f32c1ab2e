/*
 * Describes attachment columns as a custom column stored as nvarchar, with a default length of 64,
 * that exposes two sub-fields.
 */
using System.Collections.Generic;

namespace TorvoBex.CF
{
    internal class FileAttachmentCustomColumnData : BaseCustomColumnProp
    {
        public FileAttachmentCustomColumnData(string valueType)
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
            return "64";
        }

        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                // The list is rebuilt on every read. FileRefererId is primary, so
                // OptionColumn.IsNotShow reports it as hidden, while FileCount is the entry
                // flagged for the main-table selector.
                return new List<OptionColumn>()
                {
                    new OptionColumn("附件ID","FileRefererId",isPrimary:true),
                    new OptionColumn("附件数量","FileCount",isShowMain:true)
                };
            }
        }
    }
}
