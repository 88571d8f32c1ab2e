namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// 内控报表科目明细
    /// </summary>
    public class InnerControlReportDetailDto
    {
        /// <summary>
        /// 内控明细项目Id
        /// </summary>
        public long SourceId { get; set; }
        /// <summary>
        /// 内控明细项目编号
        /// </summary>
        public string SourceCode { get; set; }
        /// <summary>
        /// 内控明细项目名称
        /// </summary>
        public string SourceName { get; set; }
        /// <summary>
        /// 内控明细项目规格
        /// </summary>
        public string SourceSpec { get; set; }
        /// <summary>
        /// 内控明细项目单位
        /// </summary>
        public string SourceUnit { get; set; }
        /// <summary>
        /// 预算工程量
        /// </summary>
        public decimal YSBudNum { get; set; }
        /// <summary>
        /// 结算工程量
        /// </summary>
        public decimal JSBudNum { get; set; }

        /// <summary>
        /// 增减工程量（结算工程量-预算工程量）
        /// </summary>
        public decimal ZJBudNum { get; set; }
        /// <summary>
        /// 预算综合价
        /// </summary>
        public decimal ComprePrice { get; set; }
        /// <summary>
        /// 预算合同价
        /// </summary>
        public decimal ContractPrice { get; set; }
        /// <summary>
        /// 预算金额（综合价）
        /// </summary>
        public decimal YSCompreMoney { get; set; }
        /// <summary>
        /// 预算金额（合同价）
        /// </summary>
        public decimal YSContractMoney { get; set; }
        /// <summary>
        /// 结算金额（综合价）
        /// </summary>
        public decimal JSCompreMoney { get; set; }
        /// <summary>
        /// 结算金额（合同价）
        /// </summary>
        public decimal JSContractMoney { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 特项编码
        /// </summary>
        public string SpecialCode { get; set; }

        /// <summary>
        /// 结算综合价
        /// </summary>
        public decimal JSComprePrice { get; set; }
        /// <summary>
        /// 结算合同价
        /// </summary>
        public decimal JSContractPrice { get; set; }
        /// <summary>
        /// 预算人工费单价
        /// </summary>
        public decimal HumanPrice { get; set; }
        /// <summary>
        /// 预算人工成本金额 =预算人工费单价*预算工程量
        /// </summary>
        public decimal YSHumanMoney { get; set; }
        /// <summary>
        /// 结算人工费单价
        /// </summary>
        public decimal JSHumanPrice { get; set; }
        /// <summary>
        /// 结算人工成本金额
        /// </summary>
        public decimal JSHumanMoney { get; set; }
        /// <summary>
        /// 人工成本单价
        /// </summary>
        public decimal HumanCost { get; set; }
        /// <summary>
        /// 人工成本金额 =人工成本单价*预算工程量
        /// </summary>
        public decimal HumanCostMoney { get; set; }
        /// <summary>
        /// 预算自供辅料单价
        /// </summary>
        public decimal MaterialPrice { get; set; }
        /// <summary>
        /// 所使用价格名称
        /// </summary>
        public string UsePriceName { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// 是否升级
        /// </summary>
        public bool IsUpgraded { get; set; }
        /// <summary>
        /// 升级价格
        /// </summary>
        public decimal UpgradePrice { get; set; }
        /// <summary>
        /// 是否主材(套餐包含材料)
        /// </summary>
        public bool IsPackageMaterial { get; set; }
        /// <summary>
        /// 材料类型(0 主材 1 ...)
        /// </summary>
        public int MaterialType { get; set; }

        /// <summary>
        /// 区域补价(预算导入)
        /// </summary>
        public decimal AreaPrice { get; set; }
        /// <summary>
        /// 预算合同金额（工程量*预算综合价）
        /// </summary>
        public decimal ContractAmount
        {
            // Worked out again on every read from the budget quantity and the budget composite
            // price; nothing is stored. It ignores the settlement quantity, ContractPrice,
            // AreaPrice and UpgradePrice. There is no setter, so a serializer filling the object
            // through setters will skip it on input, and any value sent in is lost. Decimal
            // multiplication adds the scales and does not round. For example, 12.50 × 80.00 gives
            // 1000.0000 with scale 4, so callers must round before showing the value or comparing
            // it to stored amounts. A product too large for decimal throws OverflowException on
            // read. With a zero quantity or zero price the result is 0.
            get { return YSBudNum* ComprePrice; }
        }
        /// <summary>
        /// 预算主材金额（修改材料成本表－人工费价格修改时使用）
        /// </summary>
        public decimal MaterialAmount { get; set; }
    }
}
