using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// BudgetMaster预算项目名---分项大类的单据明细(DTO)
    /// </summary>
    public class BudgetMasterViewDto 
    {  
     
    /// <summary>
    /// 预算名---分项大类的单据明细ID
    /// </summary>
    [Display(Name = "预算主表ID")]
    public long BudgetMasterId { get; set; }
        /// <summary>
        /// 特项编码
        /// </summary>
        [Required()]
        [StringLength(64)]
        [Display(Name = "特项编码")]
        public string SpecialCode  { get; set; }
          /// <summary>
    /// 预算名大类名称
    /// </summary>
    [StringLength(100)]
    [Display(Name = "名称")]
    public string MasterName { get; set; }
    
    }
}
