/*
 * Holds one computed line of a customer settlement. It carries the same code, order, name,
 * formula, edit and balance fields as a template line, and adds the ids of the line, its
 * settlement and its source template line, plus the Amount the line produced.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI
{
    /// <summary>
    /// Unlike the two template-line classes, this class does not inherit DtoBase.
    /// </summary>
    public class CustomerBalanceDetailDto
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerBalanceDetailDto()
        {
            // These three are [Required] with default settings, so the empty strings set here
            // still fail validation until they are replaced.
            SpecialCode = "";
            ItemName = "";
            Formula = "";
        }

        /// <summary>
        /// Carries no data-annotation attributes, so validation never checks it. A new instance
        /// holds 0.
        /// </summary>
        public long BalanceDetailId { get; set; }

        /// <summary>
        /// Same name and type as CustomerBalanceDto.BalanceId, whose CustomerBalanceDetails list
        /// holds these lines.
        /// </summary>
        public long BalanceId { get; set; }

        /// <summary>
        /// 模板明细ID
        /// </summary>		
        [Display(Name = "模板明细ID")]
        public long TemplateDetailId { get; set; }

        /// <summary>
        /// 特项编码
        /// </summary>		
        [Display(Name = "特项编码")]
        [Required, StringLength(64)]
        public string SpecialCode { get; set; }

        /// <summary>
        /// 排序Id
        /// </summary>		
        [Display(Name = "排序Id")]
        public int SortId { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>		
        [Display(Name = "项目名称")]
        [StringLength(512), Required]
        public string ItemName { get; set; }

        /// <summary>
        /// 公式
        /// </summary>		
        [Required, StringLength(8000)]
        [Display(Name = "公式")]
        public string Formula { get; set; }

        /// <summary>
        /// 金额
        /// </summary>		
        [Display(Name = "金额")]
        public decimal Amount { get; set; }

        /// <summary>
        /// 是否允许编辑
        /// </summary>		
        [Display(Name = "是否允许编辑")]
        public bool IsCanEdit { get; set; }

        /// <summary>
        /// 备注
        /// </summary>		
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 是否尾款
        /// </summary>		
        [Display(Name = "是否尾款")]
        public bool IsBalance { get; set; }
    }
}
