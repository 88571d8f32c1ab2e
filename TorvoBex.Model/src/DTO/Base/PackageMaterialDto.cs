/*
 * Links one material to a package and holds that package's upgrade price and upgrade name. It also
 * carries the material's code, name, spec, unit, sale and contract prices and brand alongside,
 * plus creator and editor audit fields.
 */
using TorvoBex.Model;
using System;
using System.ComponentModel.DataAnnotations;


namespace TorvoBex.DTO.Base
{
    public class PackageMaterialDto : DtoBase
    {
        /// <summary>
        /// The identifier has no Display or validation attributes.
        /// </summary>
        public long PackageMaterialId { get; set; }
        /// <summary>
        /// PackageCode and PackageName are both required, with limits of 64 and 128 characters.
        /// </summary>
        [Required]
        [StringLength(64)]
        [Display(Name = "套餐编号")]
        public string PackageCode { get; set; }
        [Required]
        [StringLength(128)]
        [Display(Name = "套餐名称")]
        public string PackageName { get; set; }
        [Display(Name = "材料ID")]
        public long MaterialId { get; set; }
        /// <summary>
        /// No range attribute applies, so zero or negative upgrade prices pass validation.
        /// </summary>
        [Display(Name = "升级价")]
        public decimal UpgradePrice { get; set; }
        [Display(Name = "升级名称")]
        public string UpgradeName { get; set; }
        [Display(Name = "备注")]
        public string Remark { get; set; }
        [Display(Name = "创建时间")]
        public DateTime CreateDate { get; set; }
        [Display(Name = "创建人ID")]
        public int CreateUserId { get; set; }
        [Required]
        [StringLength(64)]
        [Display(Name = "创建人名称")]
        public string CreateUserName { get; set; }
        /// <summary>
        /// The edit fields are nullable or optional, so a record that was never edited can leave
        /// them empty.
        /// </summary>
        [Display(Name = "修改日期")]
        public DateTime? EditDate { get; set; }
        [Display(Name = "修改人ID")]
        public int? EditUserId { get; set; }
        [StringLength(64)]
        [Display(Name = "修改人名称")]
        public string EditUserName { get; set; }
        [StringLength(128)]
        [Display(Name = "材料编码")]
        public string MaterialCode { get; set; }
        [StringLength(200)]
        [Display(Name = "材料名称")]
        public string MaterialName { get; set; }
        [StringLength(200)]
        [Display(Name = "规格")]
        public string Spec { get; set; }

        [StringLength(40)]
        [Display(Name = "单位")]
        public string Unit { get; set; }

        [Display(Name = "销售价")]
        public decimal SalePrice { get; set; }

        [Display(Name = "合同价")]
        public decimal ContractPrice { get; set; }
        /// <summary>
        /// SpecialCode is the only required material field. It must be non-empty and at most 32
        /// characters, while the other material fields here are optional.
        /// </summary>
        [Required]
        [StringLength(32)]
        [Display(Name = "特项编码")]
        public string SpecialCode { get; set; }

        [Display(Name = "品牌")]
        public string BrandCategory { get; set; }
    }
}
