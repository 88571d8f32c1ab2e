using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.BO
{
    /// <summary>
    /// 收款单明细---单据的一条记录(DTO )
    /// </summary>
    public class ReceiptBillDetailDto : DtoBase
    {
        /// <summary>
        /// 主表单据Id
        /// </summary>
        [Display(Name = "单据Id")]
        public long ReceiptBillId { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        [Display(Name = "单据编号")]
        public string BillNo { get; set; }
        /// <summary>
        /// 业务日期
        /// </summary>
        [Display(Name = "业务日期")]
        public DateTime BusinessDate { get; set; }
        /// <summary>
        /// 明细单费用类型
        /// </summary>
        [Required()]
        [StringLength(128)]
        [Display(Name = "费用类别")]
        public string FeeCategory { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        [Required()]
        [StringLength(2048)]
        [Display(Name = "摘要")]
        public string Summary { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        [Display(Name = "金额")]
        public decimal Amount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [StringLength(256)]
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人姓名
        /// </summary>
        [Required()]
        [StringLength(64)]
        [Display(Name = "创建人名称")]
        public string CreateUserName { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        [Display(Name = "审核时间")]
        public DateTime? AuditDate { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        [Display(Name = "审核人")]
        [StringLength(32)]
        public string AuditUserName { get; set; }


        /// <summary>
        /// 客户信息
        /// </summary>
        [Display(Name = "客户ID")]
        public long? IntentCustomerId { get; set; }
        /// <summary>
        /// ERP客户编码
        /// </summary>
        public string CustomerNo { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustomerAddress { get; set; }

        /// <summary>
        /// 对象所属的门店领明细
        /// </summary>
        [Display(Name = "门店机构编码")]
        [StringLength(128)]
        public string StoreOrgCode { get; set; }
        /// <summary>
        /// 对象所属门店领用的机构名称
        /// </summary>
        [Display(Name = "门店机构名称")]
        [StringLength(128)]
        public string StoreOrgName { get; set; }
        /// <summary>
        /// 客户经理
        /// </summary>
        [Display(Name = "客户经理")]
        [StringLength(100)]
        public string CustomerManager { get; set; }
        /// <summary>
        /// 设计师
        /// </summary>
        [Display(Name = "设计师")]
        [StringLength(100)]
        public string Designer { get; set; }

        /// <summary>
        /// 业务员
        /// </summary>
        [Display(Name = "业务员")]
        [StringLength(100)]
        public string Salesman { get; set; }

        /// <summary>
        /// 工长
        /// </summary>
        [Display(Name = "工长")]
        [StringLength(100)]
        public string WorkerPrincipal { get; set; }

       
    }
}
