/*
 * Describes one column of a custom form definition. Data annotation attributes give each property
 * a display name, mark required fields and set maximum string lengths for validation. ShowColumns
 * stores the selected display columns as one comma-separated string, and ShowColumnLists splits it
 * into trimmed entries each time it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace TorvoBex.DTO.CF
{
    public class FormColumnDefineDto
    {

        /// <summary>
        /// Id carries only a display name and no validation rule.
        /// </summary>
        [Display(Name = "Id")]
        public long Id { get; set; }
        /// <summary>
        /// 显示名称
        /// </summary>
        [StringLength(256)]
        [Required]
        [Display(Name = "显示名称")]
        public string DisplayName { get; set; }
        /// <summary>
        /// 字段名称
        /// </summary>
        [StringLength(256)]
        [Required]
        [Display(Name = "数据库字段名称")]
        public string ColumnName { get; set; }
        /// <summary>
        /// 表单Id
        /// </summary>
        [Display(Name = "表单定义Id")]
        public long FormId { get; set; }
        /// <summary>
        /// 字段值类型
        /// </summary>
        [Required]
        [Display(Name = "数据类型")]
        [StringLength(256)]
        public string ValueType { get; set; }
        /// <summary>
        /// 字段值长度
        /// </summary>
        [Display(Name = "字段长度")]
        [StringLength(128)]
        public string Length { get; set; }
        /// <summary>
        /// 是否固定
        /// </summary>
        [Display(Name = "是否固定")]
        public bool IsFixed { get; set; }
        /// <summary>
        /// 是否可以为空
        /// </summary>
        [Display(Name = "是否可空")]
        public bool IsNull { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        [Display(Name = "是否启用")]
        public bool IsEnable { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        [Display(Name = "默认值")]
        [StringLength(1024)]
        public string DefaultValue { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [StringLength(1024)]
        [Display(Name = "备注")]
        public string Remark { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        [Display(Name = "排序")]
        public int OrderId { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [Display(Name = "创建人Id")]
        public int CreateUserId { get; set; }
        /// <summary>
        /// 创建人名称
        /// </summary>
        [Required]
        [StringLength(64)]
        [Display(Name = "创建人")]
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        [Display(Name = "修改日期")]
        public DateTime? EditDate { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人Id")]
        public int? EditUserId { get; set; }
        /// <summary>
        /// 修改人名称
        /// </summary>
        [StringLength(64)]
        [Display(Name = "修改人")]
        public string EditUserName { get; set; }
        /// <summary>
        /// 创建机构编码
        /// </summary>
        [StringLength(128)]
        [Display(Name = "组织代码")]
        [Required]
        public string OrgCode { get; set; }
        /// <summary>
        /// 创建机构名称
        /// </summary>
        [Required]
        [StringLength(128)]
        [Display(Name = "组织名称")]
        public string OrgName { get; set; }
        /// <summary>
        /// 显示字段集合
        /// </summary>
        [Display(Name = "勾选显示字段")]
        public string ShowColumns { get; set; }
        /// <summary>
        /// 转化字符串为Option集合
        /// </summary>
        public IEnumerable<string> ShowColumnLists
        {
            get
            {
                // Null, empty or whitespace-only input returns an empty list instead of reaching
                // Split.
                if (string.IsNullOrWhiteSpace(this.ShowColumns))
                {
                    return new List<string>();
                }
                // Splits on commas only, and empty segments are kept, so "A,,B" gives three
                // entries with an empty one in the middle.
                var arr = this.ShowColumns.Split(',');
                // Each entry is trimmed and a new list is built, so " Name , Phone" becomes "Name"
                // and "Phone". Changing the returned list does not change ShowColumns.
                return arr.Select(a => a.Trim()).ToList();
            }
        }



    }
}
