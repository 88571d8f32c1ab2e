/*
 * Carries one line of a budget change for editing: the source item it refers to, its quantity,
 * comprehensive price and budget money before and after the change together with the change
 * amounts, and flags for pricing and editing. It derives from DtoBase and computes nothing itself,
 * so the Original, New and Chg values are stored exactly as they are set.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.BudChg
{
    /// <summary>
    /// 预算增减变更明细编辑Dto
    /// </summary>
    public class BudChgDetailEditDto : DtoBase
    {
        /// <summary>
        /// Both part IDs start at 0, so a line with no part assigned carries 0.
        /// </summary>
        public BudChgDetailEditDto()
        {
            this.NewPartId = 0;
            this.OriginalPartId = 0;
        }
        /// <summary>
        /// 预算增减变更明细Id
        /// </summary>
        public long BudChgDetailId { get; set; }
        /// <summary>
        /// 预算增减变更Id
        /// </summary>
        public long BudChgId { get; set; }
        public long BudMasterId { get; set; }
        public string BudMasterName { get; set; }
        public long BudgetDetailId { get; set; }
        public int DetailType { get; set; }
        /// <summary>
        /// 特项编码
        /// </summary>
        public string SpecialCode { get; set; }
        public long SourceId { get; set; }
        public string SourceCode { get; set; }
        public string SourceName { get; set; }
        public string SourceSpec { get; set; }
        public string SourceUnit { get; set; }
        /// <summary>
        /// Quantity triple: OriginalNum and NewNum hold the before and after values, and ChgNum
        /// holds the change. This class does not keep the three consistent with each other.
        /// </summary>
        public decimal OriginalNum { get; set; }
        public decimal NewNum { get; set; }
        public decimal ChgNum { get; set; }
        /// <summary>
        /// Price triple, following the same before, after and change pattern as the quantities
        /// above.
        /// </summary>
        public decimal OriginalComprePrice { get; set; }
        public decimal NewComprePrice { get; set; }
        public decimal ChgPrice { get; set; }
        /// <summary>
        /// Money triple; BudChgMasterViewDto sums the corresponding ChgYSMoney of its view lines to
        /// get the change total.
        /// </summary>
        public decimal OriginalYSMoney { get; set; }
        public decimal NewYSMoney { get; set; }
        public decimal ChgYSMoney { get; set; }
        public bool IsPrivilegeItem { get; set; }
        public bool IsValuation { get; set; }
        public bool IsUpgraded { get; set; }
        public string UsePriceName { get; set; }
        public bool IsCanEditPrice { get; set; }
        public bool IsCanEdit { get; set; }
        public string Area { get; set; }
        /// <summary>
        /// Nullable, so a line with no preferential entry carries null rather than 0.
        /// </summary>
        public long? PreferentialId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 变更前标配数量
        /// </summary>
        [Display(Name = "变更前标配数量")]
        public decimal OriginalStandardNum { get; set; }
        /// <summary>
        /// 变更后标配数量
        /// </summary>
        [Display(Name = "变更后标配数量")]
        public decimal NewStandardNum { get; set; }
        /// <summary>
        /// Upgrade prices follow the same before and after pairing as the standard quantities
        /// above.
        /// </summary>
        public decimal OriginalUpgradePrice { get; set; }
        public decimal NewUpgradePrice { get; set; }
        public string UpgradeName { get; set; }
        /// <summary>
        /// 原部分ID
        /// </summary>
        [Display(Name = "原部分ID")]
        public long OriginalPartId { get; set; }
        /// <summary>
        /// 新部分ID
        /// </summary>
        [Display(Name = "新部分ID")]
        public long NewPartId { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        [Display(Name = "品牌")]
        public string SourceBrandCategory { get; set; }
    }
}
