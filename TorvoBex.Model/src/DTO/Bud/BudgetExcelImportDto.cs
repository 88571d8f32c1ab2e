/*
 * Holds one row of a budget spreadsheet import: the area, the item's type, code, name, spec and
 * unit, the standard and budget quantities, five price figures and a remark. The data annotations
 * only take effect when a validator runs them against an instance. They cap string lengths, while
 * the numeric fields and the remark carry no limits. DetailType is checked by a regular
 * expression, but the attribute treats a null or empty value as valid, and nothing here marks the
 * field required.
 */
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;
namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// The DetailType pattern is anchored at both ends, so the whole value must be one of the two
    /// words. For example, "材料" passes, while "材料 " with a trailing space fails. "定额材料" also fails,
    /// because {1} allows exactly one occurrence.
    /// </summary>
    public class BudgetExcelImportDto
    {
        /// <summary>
        ///  区域
        /// </summary>
        [StringLength(256)]
        [Display(Name = "区域")]
        public string Area { get; set; }

        /// <summary>
        /// 类型-定额或材料
        /// </summary>
        [Display(Name = "类型")]
        [RegularExpression("^(定额|材料){1}$", ErrorMessage = "类型只能是'定额'或'材料'")]
        public string DetailType { get; set; }

        /// <summary>
        /// 特项编码
        /// </summary>
        [StringLength(32)]
        [Display(Name = "特项编码")]
        public string SpecialCode { get; set; }

        /// <summary>
        /// 项目编号
        /// </summary>
        [StringLength(128)]
        [Display(Name = "项目编号")]
        public string SourceCode { get; set; }

        /// <summary>
        ///  项目名称
        /// </summary>
        [StringLength(512)]
        [Display(Name = "项目名称")]
        public string SourceName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
		[StringLength(200)]
        [Display(Name = "规格")]
        public string SourceSpec { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [StringLength(20)]
        [Display(Name = "单位")]
        public string SourceUnit { get; set; }

        /// <summary>
        /// 标配量
        /// </summary>
        [Display(Name = "标配量")]
        public decimal StandardNum { get; set; }

        /// <summary>
        ///  预算量
        /// </summary>
        [Display(Name = "预算量")]
        public decimal YSBudNum { get; set; }

        /// <summary>
        ///  综合价
        /// </summary>
        [Display(Name = "综合价")]
        public decimal ComprePrice { get; set; }

        /// <summary>
        ///  人工价
        /// </summary>
        [Display(Name = "人工价")]
        public decimal HumanPrice { get; set; }

        /// <summary>
        /// 材料价
        /// </summary>
        [Display(Name = "材料价")]
        public decimal MaterialPrice { get; set; }

        /// <summary>
        /// 机械价
        /// </summary>
        [Display(Name = "机械价")]
        public decimal MachinePrice { get; set; }

        /// <summary>
        /// 其他价
        /// </summary>
        [Display(Name = "其他价")]
        public decimal OtherPrice { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        public string Remark { get; set; }

    }
}
