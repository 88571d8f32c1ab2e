/*
 * Records one changed property inside an audit log entry: its name, its old and new values as
 * strings, and the id of the parent audit log.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.Model
{
    /// <summary>
    /// AuditLogId is virtual, so a subclass can override it.
    /// </summary>
    public class AuditLogDetailEditDto
    {
        
        /// <summary>
        /// 审核日志明细Id 
        /// </summary>
        public long Id { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLogDetail.PropertyName"/>
        public string PropertyName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLogDetail.OriginalValue"/>
        public string OriginalValue { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLogDetail.NewValue"/>
        public string NewValue { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLogDetail.AuditLogId"/>
        public virtual long AuditLogId { set; get; }


    }

}
