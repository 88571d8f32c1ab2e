/*
 * Carries a custom form definition for create or update: the header fields, the main and child
 * column definitions, and the child table's name and layout. The data-annotation attributes mark
 * required fields and maximum lengths, but they are checked only where a validator runs, such as
 * model binding or Validator.TryValidateObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.CF
{
    /// <summary>
    /// 表单定义传输对象.
    /// </summary>
    public class FormDefineCreateOrUpdateDto
    {
        /// <summary>
        /// Both column lists start empty rather than null, so callers can add definitions at once.
        /// A later setter call can still put null back.
        /// </summary>
        public FormDefineCreateOrUpdateDto()
        {
            FormColumnDefines = new List<FormColumnDefineDto>();
            ChildFormColumnDefines = new List<FormColumnDefineDto>();
        }

        /// <summary>
        /// Id defaults to 0 when unset and carries no validation. By contrast, a 129-character
        /// DisplayName fails StringLength(128), and a null Layout fails Required.
        /// </summary>
        [Display(Name = "Id")]
        public long Id { get; set; }
        /// <summary>
        /// 表单类型 0、流程表单 1、功能表单 
        /// </summary>
        [Display(Name = "表单类型 0、流程表单 1、功能表单")]
        public int FormType { get; set; }
        /// <summary>
        /// 表单名称
        /// </summary>
        [Required]
        [Display(Name = "表单名称")]
        [StringLength(128)]
        public string DisplayName { get; set; }

        /// <summary>
        /// 表单编码
        /// </summary>
        [Display(Name = "表单编码")]
        [StringLength(128)]
        public string FormCode { get; set; }
        /// <summary>
        /// 数据库表名称
        /// </summary>
        [Required]
        [Display(Name = "数据库表名称")]
        [StringLength(256)]
        public string TableName { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        [Display(Name = "是否启用")]
        public bool IsEnable { get; set; }
        /// <summary>
        /// 布局明细
        /// </summary>
        [Required]
        [Display(Name = "布局明细")]
        public string Layout { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        [StringLength(1024)]
        public string Remark { get; set; }
        /// <summary>
        /// 上级表单
        /// </summary>
        [Display(Name = "上级表单")]
        public long? ParentId { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人Id
        /// </summary>
        [Display(Name = "创建人Id")]
        public int CreateUserId { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [Required]
        [Display(Name = "创建人")]
        [StringLength(64)]
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        [Display(Name = "修改日期")]
        public DateTime? EditDate { get; set; }
        /// <summary>
        /// 修改人Id
        /// </summary>
        [Display(Name = "修改人Id")]
        public int? EditUserId { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        [Display(Name = "修改人")]
        [StringLength(64)]
        public string EditUserName { get; set; }

        /// <summary>
        /// 组织代码
        /// </summary>
        [Required]
        [Display(Name = "组织代码")]
        [StringLength(128)]
        public string OrgCode { get; set; }

        /// <summary>
        /// 组织名称
        /// </summary>
        [Required]
        [Display(Name = "组织名称")]
        [StringLength(128)]
        public string OrgName { get; set; }

        /// <summary>
        /// Holds the main-table column definitions; the property is virtual, so a subclass may
        /// override it.
        /// </summary>
        public virtual List<FormColumnDefineDto> FormColumnDefines { get; set; }

        /// <summary>
        /// The child-table definitions sit beside IsHasChildForm, ChildTableName and ChildLayout,
        /// but nothing here keeps that flag in step with whether this list has entries.
        /// </summary>
        public virtual List<FormColumnDefineDto> ChildFormColumnDefines { get; set; }

        /// <summary>
        /// 是否拥有从表字段
        /// </summary>
        public bool IsHasChildForm { get; set; }
        /// <summary>
        /// 从表的数据库表名称
        /// </summary>
        public string ChildTableName { get; set; }
        /// <summary>
        /// 从表布局明细
        /// </summary>
        public string ChildLayout { get; set; }
    }
}
