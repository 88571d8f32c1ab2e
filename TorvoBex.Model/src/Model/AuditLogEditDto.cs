/*
 * Defines an audit log header derived from EntityBase. It records who acted (user id and name),
 * from where (IP address, machine key, client type) and on which record (RecordId with
 * TypeFullName). It also holds the organisation, a remark and the per-property change details.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.Model
{
    public class AuditLogEditDto : EntityBase
    {

        /// <summary>
        /// Sets five strings to empty, so they are not null right after construction. ClientType,
        /// RecordId and TypeFullName are not set here and start null.
        /// </summary>
        public AuditLogEditDto()
        {
            this.UserName = string.Empty;
            this.IpAddress = string.Empty;
            this.MachineKey = string.Empty;
            this.OrgCode = string.Empty;
            this.Remark = string.Empty;
        }

        /// <summary>
        /// 审核日志ID 
        /// </summary>
        public long AuditLogId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.UserId"/>
        public long UserId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.UserName"/>
        public string UserName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.IpAddress"/>
        public string IpAddress { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.MachineKey"/>
        public string MachineKey { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.OrgCode"/>
        public string OrgCode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.Remark"/>
        public string Remark { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.ClientType"/>
        public string ClientType { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.RecordId"/>
        public string RecordId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.AuditLog.TypeFullName"/>
        public string TypeFullName { set; get; }

        /// <summary>
        /// Has no initializer, so it is null until assigned, even though the strings above are
        /// pre-filled.
        /// </summary>
        public ICollection<AuditLogDetailEditDto> Details { set; get; }

    }

}
