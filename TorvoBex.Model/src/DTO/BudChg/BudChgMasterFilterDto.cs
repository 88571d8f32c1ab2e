/*
 * Query criteria for listing budget changes. The nullable date bounds and WorkerPrincipalId can be
 * left unset, while the int and long fields fall back to 0 when not assigned.
 */
using System;

namespace TorvoBex.DTO.BudChg
{
    /// <summary>
    /// 预算增减变更查询条件Dto
    /// </summary>
    public class BudChgMasterFilterDto
    {
        public long IntentCustomerId { get; set; }
        public int ChangeType { get; set; }
        public DateTime? BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int Status { get; set; }
        public string DateType { get; set; }
        public int? WorkerPrincipalId { get; set; }
    }
}
