/*
 * Carries one line of a material apply bill for display. It pairs the requested and actually drawn
 * quantities with purchase and sale unit data, and no value is derived inside the class.
 */
using System;

namespace TorvoBex.DTO.Bud
{
    public class MaterielApplyDetailViewDto
    {
        public long ApplyDetailId { get; set; }
        /// <summary>
        /// Has the same name and type as ApplyBillId on MaterielApplyViewDto, the bill-level view.
        /// </summary>
        public long ApplyBillId { get; set; }

        /// <summary>
        /// Held as a string, unlike the numeric ids around it.
        /// </summary>
        public string BudgetListId { get; set; }

        public int ListType { get; set; }

        public long MaterialId { get; set; }
        /// <summary>
        /// 材料编码
        /// </summary>
        public string MaterialCode { get; set; }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string MaterialName { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 申请数量
        /// </summary>
        public decimal ApplyQuantity { get; set; }
        /// <summary>
        /// 实际领料数量
        /// </summary>
        public decimal ActualQuantity { get; set; }
        /// <summary>
        /// 要求到货时间
        /// </summary>
        public DateTime? RequiredArrivalTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 编辑时间
        /// </summary>
        public DateTime? EditDate { get; set; }
        /// <summary>
        /// 编辑人
        /// </summary>
        public string EditUserName { get; set; }

        public bool IsSpilt { get; set; }

        public string BrandCategory { get; set; }

        public string BuyUnit { get; set; }

        /// <summary>
        /// The conversion rates are stored as given and this class never applies them, so callers
        /// convert between buy, sale and stock units themselves.
        /// </summary>
        public decimal BuyToStockRate { get; set; }

        public string SaleUnit { get; set; }

        public decimal SaleToStockRate { get; set; }

        public decimal BuyQuantity { get; set; }

        public decimal MaterialPrice { get; set; }
        /// <summary>
        /// This amount is not computed from MaterialPrice and ApplyQuantity here, so it agrees with
        /// them only if whoever fills the DTO keeps it so.
        /// </summary>
        public decimal ApplyAmount { get; set; }

        public string BillNo { get; set; }
    }
}
