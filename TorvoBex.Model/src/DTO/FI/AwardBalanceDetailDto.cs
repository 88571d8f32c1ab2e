using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI
{
    /// <summary>
    /// 销售订单汇总设置表
    /// </summary>
    public class AwardBalanceDetailDto
    {
        /// <summary>
        /// The required strings start as "" rather than null, so reading them never returns null.
        /// [Required] still rejects empty strings by default, though, so a fresh instance fails
        /// validation until they are filled. Remark is not initialised and stays null.
        /// </summary>
        public AwardBalanceDetailDto()
        {
            SpecialCode = "";
            ItemName = "";
            Formula = "";
            
        }
       /// <summary>
       /// Id 系统ID
       /// </summary>
        public long BalanceDetailId { get; set; }

       /// <summary>
       /// BalanceId 尾款汇总ID 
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
        [Required]
        [StringLength(64)]
        public string SpecialCode { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        [Display(Name = "排序Id")]
        public int SortId { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        [Required]
        [StringLength(512)]
        [Display(Name = "项目名称")]
        public string ItemName { get; set; }

        /// <summary>
        /// 公式
        /// </summary>
        [StringLength(8000)]
        [Display(Name = "公式")]
        [Required]
        public string Formula { get; set; }

        /// <summary>
        ///  金额  
        /// </summary>
        [Display(Name = "金额")]
        public decimal Amount { get; set; }
        /// <summary>
        ///  是否允许编辑
        /// </summary>
        [Display(Name = "是否允许编辑")]
        public bool IsCanEdit { get; set; }
        /// <summary>
        ///  备注
        /// </summary>
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        ///  是否尾款
        /// </summary>
        [Display(Name = "是否尾款")]
        public bool IsBalance { get; set; }

    }
}
