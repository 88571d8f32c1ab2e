/*
 * Display shape of a budget change line. It holds most of the edit DTO's before, after and change
 * values, adds the parent's BillNo, and leaves out the edit flags, the upgrade name, the
 * preferential ID and the part IDs.
 */
namespace TorvoBex.DTO.BudChg
{
    /// <summary>
    /// 预算增减变更明细视图Dto
    /// </summary>
    public class BudChgDetailViewDto
    {
        public long BudChgDetailId { get; set; }
        /// <summary>
        /// Bill number of the parent change, which the edit DTO does not carry.
        /// </summary>
        public string BillNo { get; set; }
        public long BudChgId { get; set; }
        public long BudMasterId { get; set; }
        public string BudMasterName { get; set; }
        public long BudgetDetailId { get; set; }
        public int DetailType { get; set; }
        public string SpecialCode { get; set; }
        public long SourceId { get; set; }
        public string SourceCode { get; set; }
        public string SourceName { get; set; }
        public string SourceSpec { get; set; }
        public string SourceUnit { get; set; }
        public decimal OriginalNum { get; set; }
        public decimal NewNum { get; set; }
        public decimal ChgNum { get; set; }
        public decimal OriginalComprePrice { get; set; }
        public decimal NewComprePrice { get; set; }
        public decimal ChgPrice { get; set; }
        public decimal OriginalYSMoney { get; set; }
        public decimal NewYSMoney { get; set; }
        /// <summary>
        /// BudChgMasterViewDto.BudChgAmount sums this value across every line of a change.
        /// </summary>
        public decimal ChgYSMoney { get; set; }
        public bool IsPrivilegeItem { get; set; }
        public bool IsValuation { get; set; }
        public string Remark { get; set; }
        public decimal OriginalStandardNum { get; set; }
        public decimal NewStandardNum { get; set; }
        public string Area { get; set; }
        public decimal OriginalUpgradePrice { get; set; }
        public decimal NewUpgradePrice { get; set; }
        public string SourceBrandCategory { get; set; }
    }
}
