namespace TorvoBex.DTO.Crm
{
    /// <summary>
    /// 售后单明细选择返回dto
    /// </summary>
    public class RepairBillSelectorDto
    {
        /// <summary>
        /// 售后单ID
        /// </summary>
        public long RepairBillId { get; set; }
        /// <summary>
        /// 明细ID
        /// </summary>
        public long DetailId { get; set; }
        /// <summary>
        /// 清单类型
        /// </summary>
        public int ListType { get; set; }
        /// <summary>
        /// 材料ID
        /// </summary>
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
        /// 计量单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 预算数量
        /// </summary>
        public decimal BudNum { get; set; }
        /// <summary>
        /// 本次销售单价
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 合同单价
        /// </summary>
        public decimal ContractPrice { get; set; }
        /// <summary>
        /// 本次销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }
        /// <summary>
        /// 合同金额
        /// </summary>
        public decimal ContractMoney { get; set; }
    }
}
