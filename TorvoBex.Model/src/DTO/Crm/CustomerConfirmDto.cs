using System;

namespace TorvoBex.DTO.Crm
{
    /// <summary>
    /// Carries the same four confirm properties, under the same names, as BudChgMasterViewDto, plus
    /// the business id and type.
    /// </summary>
    public class CustomerConfirmDto
    {
        /// <summary>
        /// 业务Id
        /// </summary>
        public long BusinessId { get; set; }
        /// <summary>
        /// 是否需要确认
        /// </summary>
        public bool IsNeedConfirm { get; set; }
        /// <summary>
        /// 确认状态
        /// </summary>
        public int ConfirmStatius { get; set; }
        /// <summary>
        /// 确认日期
        /// </summary>
        public DateTime? ConfirmDate { get; set; }
        /// <summary>
        /// 确认说明
        /// </summary>
        public string ConfirmDisript { get; set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusyType { get; set; }
    }
}
