using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;


namespace TorvoBex.DTO.FI
{
    using TorvoBex.DTO;
    /// <summary>
    /// 付款单实体
    ///</summary>
    public class PaymentBillDto : DtoBase
    {
        /// <summary>
        /// 单据Id
        ///</summary>
        [Display(Name = "单据Id")]
        public long PaymentBillId
        { get; set; }

        /// <summary>
        /// 单据编号
        ///</summary>
        [Required]
        [StringLength(64)]
        public string BillNo
        { get; set; }

        /// <summary>
        /// 单据类型 0 表示工程付款 1 表示采购付款 2采购订单付款
        ///</summary>
        [Display(Name = "单据类型 0 表示工程付款 1 表示采购付款 2采购订单付款")]
        public int BillType
        { get; set; }

        /// <summary>
        /// 客户ID
        ///</summary>
        [Display(Name = "客户ID")]
        public long? IntentCustomerId
        { get; set; }

        /// <summary>
        /// 客户编号
        ///</summary>
        [Display(Name = "客户编号")]
        [StringLength(40)]
        public string CustomerNo
        { get; set; }

        /// <summary>
        /// 客户名称
        ///</summary>
        [Display(Name = "客户名称")]
        [StringLength(200)]
        public string CustomerName
        { get; set; }

        /// <summary>
        ///岗位Id
        ///</summary>
        [Display(Name = "岗位Id")]
        public long? PostId
        { get; set; }

        /// <summary>
        ///岗位名称
        ///</summary>
        [Display(Name = "岗位名称")]
        [StringLength(128)]
        public string PostName
        { get; set; }

        /// <summary>
        /// 付款对象Id
        ///</summary>
        [Display(Name = "付款对象Id")]
        public long? TagetUserId
        { get; set; }

        /// <summary>
        /// 付款用户
        ///</summary>
        [Display(Name = "付款用户")]
        [StringLength(64)]
        public string TagetUserName
        { get; set; }

        /// <summary>
        /// 供应商ID
        ///</summary>
        [Display(Name = "供应商ID")]
        public long? SupplyId
        { get; set; }

        /// <summary>
        /// 供应商编码
        ///</summary>
        [Display(Name = "供应商编码")]
        [StringLength(128)]
        public string SupplyCode
        { get; set; }

        /// <summary>
        /// 供应商名称
        ///</summary>
        [Display(Name = "供应商名称")]
        [StringLength(200)]
        public string SupplyName
        { get; set; }

        /// <summary>
        /// 合计付款金额
        ///</summary>
        [Display(Name = "合计付款金额")]
        public decimal TotalAmount
        { get; set; }

        /// <summary>
        /// 实付金额
        ///</summary>
        [Display(Name = "实付金额")]
        public decimal RealAmount
        { get; set; }

        /// <summary>
        /// 优惠金额
        ///</summary>
        [Display(Name = "优惠金额")]
        public decimal DiscountAmount
        { get; set; }

        /// <summary>
        /// 支付方式
        ///</summary>
        [Display(Name = "支付方式")]
        [Required]
        [StringLength(128)]
        public string PaymentMode
        { get; set; }

        /// <summary>
        /// 备注
        ///</summary>
        [Display(Name = "备注")]
        [StringLength(512)]
        public string Remark
        { get; set; }

        /// <summary>
        /// 单据状态 0 已保存 1已提交 2已审核
        ///</summary>
        [Display(Name = "单据状态 0 已保存 1已提交")]
        public int Status
        { get; set; }

        /// <summary>
        /// 创建日期
        ///</summary>
        [Display(Name = "创建日期")]
        public DateTime CreateDate
        { get; set; }

        /// <summary>
        /// 创建人ID
        ///</summary>
        [Display(Name = "创建人ID")]
        public int CreateUserId
        { get; set; }

        /// <summary>
        /// 创建人名称
        ///</summary>
        [Display(Name = "创建人名称")]
        [Required]
        [StringLength(64)]
        public string CreateUserName
        { get; set; }

        /// <summary>
        /// 修改日期
        ///</summary>
        [Display(Name = "修改日期")]
        public DateTime? EditDate
        { get; set; }

        /// <summary>
        /// 修改人ID
        ///</summary>
        [Display(Name = "修改人ID")]
        public int? EditUserId
        { get; set; }

        /// <summary>
        /// 修改人名称
        ///</summary>
        [Display(Name = "修改人名称")]
        [StringLength(64)]
        public string EditUserName
        { get; set; }

        /// <summary>
        /// 组织代码
        ///</summary>
        [Display(Name = "组织代码")]
        [Required]
        [StringLength(128)]
        public string OrgCode
        { get; set; }

        /// <summary>
        /// 组织名称
        ///</summary>
        [Display(Name = "组织名称")]
        [Required]
        [StringLength(128)]
        public string OrgName
        { get; set; }

        /// <summary>
        /// 审核时间
        ///</summary>
        [Display(Name = "审核时间")]
        public DateTime? AuditDate { get; set; }

        /// <summary>
        /// 审核人Id
        ///</summary>
        [Display(Name = "审核人Id")]
        public int? AuditUserId
        { get; set; }

        /// <summary>
        /// 审核人
        ///</summary>
        [Display(Name = "审核人")]
        [StringLength(64)]
        public string AuditUserName
        { get; set; }

        /// <summary>
        /// 原始单据明细ID,用于在冲销单中记录原单据明细ID
        /// </summary>
        [Display(Name = "原始单据明细ID,用于在冲销单中记录原单据明细ID")]
        public long? SourceBillId { get; set; }

        /// <summary>
        /// 原始单据编号,用于在冲销单中记录原单据编号
        /// </summary>
        [Display(Name = "原始单据编号,用于在冲销单中记录原单据编号")]
        [StringLength(64)]
        public string SourceBillNo { get; set; }

        /// <summary>
        /// 是否工长结算
        /// </summary>
        [Display(Name = "是否工长结算")]
        public bool IsWorkerPrincipalBalance { get; set; }

        /// <summary>
        /// 业务日期
        /// </summary>
        [Display(Name = "业务日期")]
        public DateTime BusinessDate { get; set; }

        /// <summary>
        /// 打印状态 0 未打印 1 已打印
        /// </summary>
        [Display(Name = "打印状态 0 未打印 1 已打印")]
        public bool PrintStatus { get; set; }

        /// <summary>
        /// 是否需要供应商确认
        /// </summary>
        [Display(Name = "是否需要供应商确认")]
        public bool IsNeedSupplyConfirm { get; set; }

        /// <summary>
        /// 供应商确认状态 （0 未确认 1 已确认 2 已驳回）
        /// </summary>
        [Display(Name = "供应商确认状态 （0 未确认 1 已确认 2 已驳回）")]
        public int? SupplyConfirmState { get; set; }

        /// <summary>
        /// 供应商确认意见
        /// </summary>
        [Display(Name = "供应商确认意见")]
        [StringLength(512)]
        public string SupplyComment { get; set; }

        /// <summary>
        /// 供应商确认时间
        /// </summary>
        [Display(Name = "供应商确认时间")]
        public DateTime? SupplyConfirmTime { get; set; }

        /// <summary>
        /// 创建人部门
        /// </summary>
        [Display(Name = "创建人部门")]
        [StringLength(128)]
        public string CreateDeptCode { get; set; }

        /// <summary>
        /// 银行帐号
        /// </summary>
        [Display(Name = "银行帐号")]
        [StringLength(512)]
        public string BankAccount { get; set; }

        /// <summary>
        /// 是否冲销
        /// </summary>
        [Display(Name = "是否冲销")]
        public bool IsReverse { get; set; }

        /// <summary>
        /// 提交日期
        /// </summary>
        [Display(Name = "提交时间")]
        public DateTime? SubmitDate { get; set; }

        /// <summary>
        /// 提交人
        /// </summary>
        [Display(Name = "提交人")]
        public string SubmitUserName { get; set; }

        /// <summary>
        /// 提交人
        /// </summary>
        [Display(Name = "提交人Id")]
        public int? SubmitUserId { get; set; }

        /// <summary>
        /// 驳回日期
        /// </summary>
        [Display(Name = "驳回时间")]
        public DateTime? RejectDate { get; set; }

        /// <summary>
        /// 驳回人
        /// </summary>
        [Display(Name = "驳回人")]
        public string RejectUserName { get; set; }

        /// <summary>
        /// 驳回原因
        /// </summary>
        [Display(Name = "驳回原因")]
        public string RejectReason { get; set; }
        /// <summary>
        /// 市场部门(工地助理Ref)
        /// </summary>
        public string MarketingDeptName { get; set; }

        /// <summary>
        /// 设计合同号
        /// </summary>
        public string DesignContractNo { get; set; }

        /// <summary>
        /// 施工合同号
        /// </summary>
        public string ConstructionContractNo { get; set; }

        /// <summary>
        /// 装修地址
        /// </summary>
        public string DecorationAddress { get; set; }

        /// <summary>
        /// 是否使用工作流
        /// </summary>
        public bool IsUsedWF { get; set; }

        /// <summary>
        /// This property and the ones after it up to BusinessStatus have no Display or StringLength
        /// attribute, so data-annotation validation puts no length limit on them.
        /// </summary>
        public string OffReason { get; set; }

        /// <summary>
        /// 文件关联Id
        /// </summary>
        public string FileRefererId { get; set; }

        /// <summary>
        /// 文件个数
        /// </summary>
        public int FileCount { get; set; }

        /// <summary>
        /// 是否开发票
        /// </summary>
        public bool IsInvoice { get; set; }

        /// <summary>
        /// 业务状态
        /// </summary>
        public string BusinessStatus { get; set; }

        /// <summary>
        /// Null until PaymentBillDetailList is first read or assigned. Read the details through the
        /// property rather than this field so null never has to be handled.
        /// </summary>
        private EntityCollection<PaymentBillDetailDto> _paymentBill = null;

        /// <summary>
        /// Detail lines of this bill, typed with the base detail class that
        /// PurchasePaymentBillDetailDto and OrderPaymentBillDetailDto derive from.
        /// </summary>
        public virtual EntityCollection<PaymentBillDetailDto> PaymentBillDetailList
        {
            // The property is virtual, and an override of this getter does not keep the null check
            // below.
            get
            {
                // This also catches null passed to the setter, so every read through this getter
                // returns a collection.
                if (_paymentBill == null)
                {
                    // A new collection is made only when the field is null. Later reads return
                    // that same instance until the setter replaces it.
                    _paymentBill = new EntityCollection<PaymentBillDetailDto>();
                }

                return _paymentBill;
            }
            // Replacing the list drops the reference to the previous one. A caller still holding
            // the old list no longer changes what this property returns.
            set { _paymentBill = value; }
        }
    }
}
