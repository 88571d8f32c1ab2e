/*
 * Carries one material selection record for a customer, with its package, ordering, submission
 * state, contract flag and the areas it covers. The data-annotation attributes take effect only
 * where a validator or UI reads them.
 */
using System;
using TorvoBex.Model;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Bud
{
    public class MaterialChooseDto
    {
        public long ChooseMasterId { get; set; }
        public long IntentCustomerId { get; set; }

        public string PackageCode { get; set; }
        public string PackageName { get; set; }
        public int SEQ { get; set; }

        [Display(Name = "是否已引用")]
        public bool IsReferer { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        public String Remark { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [Required]
        [Display(Name = "创建人名称")]
        [StringLength(64)]
        public String CreateUserName { get; set; }

        /// <summary>
        /// 状态  0 已保存 1 已提交
        /// </summary>
        [Display(Name = "状态  0 已保存 1 已提交")]
        public int Status { get; set; }

        [Display(Name = "是否已签合同")]
        public bool IsSignedContract { get; set; }

        /// <summary>
        /// The child area records of this selection are not created here, so this stays null until
        /// a caller assigns it.
        /// </summary>
        public EntityCollection<MaterialChooseAreaDto> Areas { get; set; }
    }
}
