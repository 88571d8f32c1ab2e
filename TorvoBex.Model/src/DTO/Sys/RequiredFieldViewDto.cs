/*
 * Gives the full view of one required-field rule: the field name and display name, the category it
 * belongs to by id, key and name, and the validation type and rule JSON. It also holds creation
 * and edit audit data and the owning organisation. FieldName and DisplayName are Required at 128
 * characters, CreateUserName at 64, and OrgCode and OrgName at 128. Under validation, null, empty
 * or longer text in any of these fails.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Sys
{
    /// <summary>
    /// CategoryKey's Display text calls it unique, but this class enforces nothing. CategoryKey and
    /// CategoryName are free strings stored next to CategoryId. CreateDate is non-nullable and
    /// reads DateTime.MinValue if never set. EditDate and EditUserId stay null until an edit is
    /// recorded.
    /// </summary>
    public class RequiredFieldViewDto
    {
        /// <inheritdoc cref="TorvoBex.Model.RequiredField.FieldId"/>
        [Display(Name = "Id")]
        public long FieldId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.FieldName"/>
        [Required]
        [StringLength(128)]
        [Display(Name = "字段名称")]
        public string FieldName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.DisplayName"/>
        [Display(Name = "显示名称")]
        [StringLength(128)]
        [Required]
        public string DisplayName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.CategoryId"/>
        [Display(Name = "分类Id")]
        public long CategoryId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.CategoryKey"/>
        [Display(Name = "分类键 唯一")]
        public string CategoryKey { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.CategoryName"/>
        [Display(Name = "分类名称")]
        public string CategoryName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.ValidateType"/>
        [Display(Name = "验证类型")]
        public int ValidateType { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.ValidateRuleJson"/>
        [Display(Name = "是否必填")]
        public string ValidateRuleJson { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.CreateDate"/>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.CreateUserId"/>
        [Display(Name = "创建人Id")]
        public int CreateUserId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.CreateUserName"/>
        [Required]
        [StringLength(64)]
        [Display(Name = "创建人")]
        public string CreateUserName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.EditDate"/>
        [Display(Name = "修改日期")]
        public DateTime? EditDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.EditUserId"/>
        [Display(Name = "修改人Id")]
        public int? EditUserId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.EditUserName"/>
        [Display(Name = "修改人")]
        [StringLength(64)]
        public string EditUserName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.OrgCode"/>
        [StringLength(128)]
        [Display(Name = "组织代码")]
        [Required]
        public string OrgCode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.OrgName"/>
        [Required]
        [StringLength(128)]
        [Display(Name = "组织名称")]
        public string OrgName { set; get; }
    }
}
