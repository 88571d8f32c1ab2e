using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// 预算客户让利DTO(BudgetCustomerDiscount)
    /// </summary>
    public class CustomerDiscountDTO : DtoBase
    {
        /// <summary>
        /// 预算客户让利表ID,索引自动增长列
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 预算明细表ID
        /// </summary>
        public long BudgetDetailId { get; set; }
        /// <summary>
        /// 让利类型 0 直接让利  1梯度类型
        /// </summary>
        public int DiscountType { get; set; }
        /// <summary>
        /// 综合价
        /// </summary>
        public decimal CompreMoney { get; set; }
        /// <summary>
        /// 折后价
        /// </summary>
        public decimal DiscountMoney { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime? CreateDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 创建人ID
        /// </summary>
        public int CreateUserId { get; set; }
        /// <summary>
        /// 编辑日期
        /// </summary>
        public DateTime? EditDate { get; set; }
        /// <summary>
        /// 编辑人
        /// </summary>
        public string EditUserName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public virtual string SourceName { get; set; }
        /// <summary>
        /// 预算明细备注
        /// </summary>
        public virtual string BudgetRemark { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public virtual string Area { get; set; }

        /// <summary>
        /// 预算综合单价
        /// </summary>
        public decimal YSCompreMoney { get; set; }

        /// <summary>
        /// 综合单价 结算
        /// </summary>
        public decimal JSCompreMoney { get; set; }
        /// <summary>
        /// 上一步修改是否是优惠规则(无格子修改)
        /// </summary>
        public bool IsOther { get; set; }
    }
}
