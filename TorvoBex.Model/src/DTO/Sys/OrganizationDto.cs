using TorvoBex.Model;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Sys
{
    /// <summary>
    /// Both fields are required and capped at 128 characters, the same limits OrgCode and OrgName
    /// carry on the workflow DTOs.
    /// </summary>
    public class OrganizationDto
    {
        /// <summary>
        /// 对应表字段名称: OrgCode
        /// 
        /// 字段描述: 机构编号
        /// 字段类型:nvarchar
        /// 允许空值: 否
        /// </summary>
        [Required]
        [Display(Name="机构编号")]
        [StringLength(128)]
        public string OrgCode { get; set; }

        /// <summary>
        /// 对应表字段名称: OrgName
        /// 
        /// 字段描述: 机构名称
        /// 字段类型:nvarchar
        /// 允许空值: 否
        /// </summary>
        [Required]
        [Display(Name="机构名称")]
        [StringLength(128)]
        public string OrgName { get; set; }
    }
}
