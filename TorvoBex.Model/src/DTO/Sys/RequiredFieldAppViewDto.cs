/*
 * Holds a trimmed field rule for app clients: id, field and display names, validation type and
 * rule JSON. It leaves out the category, audit and organisation data that RequiredFieldViewDto
 * carries.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Sys
{
    /// <summary>
    /// FieldName and DisplayName are Required and capped at 128 characters. ValidateType is a plain
    /// int, and ValidateRuleJson is an unparsed string that this class never checks.
    /// </summary>
    public class RequiredFieldAppViewDto
    {

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.FieldId"/>
        [Display(Name = "Id")]
        public long FieldId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.FieldName"/>
        [Required]
        [Display(Name = "字段名称")]
        [StringLength(128)]
        public string FieldName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.DisplayName"/>
        [Required]
        [Display(Name = "显示名称")]
        [StringLength(128)]
        public string DisplayName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.ValidateType"/>
        [Display(Name = "验证类型")]
        public int ValidateType { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.RequiredField.ValidateRuleJson"/>
        [Display(Name = "是否必填")]
        public string ValidateRuleJson { get; set; }


    }

}
