/*
 * Serves as a view model for a required-field category together with its fields. It holds the key
 * and name, creation and edit audit data, the owning organisation and a list of
 * RequiredFieldViewDto. CategoryKey, CategoryName, CreateUserName, OrgCode and OrgName are
 * Required. Their length caps are 128, 128, 64, 128 and 128 characters. When validation runs,
 * null, empty or over-long text in any of them fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Sys
{
    /// <summary>
    /// EditDate and EditUserId are nullable, so a category that was never edited leaves them null.
    /// CreateDate is non-nullable and reads DateTime.MinValue if never set.
    /// </summary>
    public class RequiredCategoryViewDto
    {
        /// <summary>
        /// Id 
        /// </summary>
        [Display(Name = "Id")]
        public long CategoryId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.CategoryKey"/>
        [StringLength(128)]
        [Display(Name = "分类编码")]
        [Required]
        public string CategoryKey { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.CategoryName"/>
        [Required]
        [Display(Name = "分类名称")]
        [StringLength(128)]
        public string CategoryName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.CreateDate"/>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.CreateUserId"/>
        [Display(Name = "创建人Id")]
        public int CreateUserId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.CreateUserName"/>
        [Display(Name = "创建人")]
        [StringLength(64)]
        [Required]
        public string CreateUserName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.EditDate"/>
        [Display(Name = "修改日期")]
        public DateTime? EditDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.EditUserId"/>
        [Display(Name = "修改人Id")]
        public int? EditUserId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.EditUserName"/>
        [StringLength(64)]
        [Display(Name = "修改人")]
        public string EditUserName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.OrgCode"/>
        [StringLength(128)]
        [Display(Name = "组织代码")]
        [Required]
        public string OrgCode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredCategory.OrgName"/>
        [Display(Name = "组织名称")]
        [StringLength(128)]
        [Required]
        public string OrgName { set; get; }

        /// <summary>
        /// Not initialised, so it stays null unless assigned. Each field repeats CategoryId,
        /// CategoryKey and CategoryName, and nothing here checks that these match the category's
        /// own values.
        /// </summary>
        public List<RequiredFieldViewDto> Fields { get; set; }

    }
}
