/*
 * Holds one line of an award settlement template: a special item code, a display order, an item
 * name, formula text, and flags for whether the line may be edited and whether it is the balance
 * line. The constructor fills the three required strings so a new instance holds no nulls in them.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI
{
    /// <summary>
    /// Inherits DtoBase, so any members or behaviour declared there also apply to template lines.
    /// </summary>
    public class AwardBalanceTemplateDetailDto : DtoBase
    {
        /// <summary>
        /// Starting the strings at "" avoids null checks. [Required] without AllowEmptyStrings
        /// still rejects an empty string, so validation fails until real values are assigned.
        /// </summary>
        public AwardBalanceTemplateDetailDto()
        {
            SpecialCode = "";
            ItemName = "";
            Formula = "";
        }
        /// <summary>
        /// 明细Id
        /// </summary>		
        [Display(Name = "明细Id")]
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
        [Required, StringLength(512)]
        public string ItemName { get; set; }

        /// <summary>
        /// 公式
        /// </summary>		
        [Display(Name = "公式")]
        [Required, StringLength(8000)]
        public string Formula { get; set; }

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
