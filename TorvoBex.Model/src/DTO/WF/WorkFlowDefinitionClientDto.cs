/*
 * Carries a workflow definition to the client as a flat set of properties with no behaviour beyond
 * what it inherits from DtoBase. DataAnnotations attributes do the validation: Display gives each
 * field its Chinese label, Required rejects null or empty values, and StringLength caps text
 * length.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.WF
{
    /// <summary>
    /// 客户端工作流定义
    /// </summary>
    public class WorkFlowDefinitionClientDto : DtoBase
    {
        [Display(Name="流程定义编号")]
        public long WorkFlowDefinitionId { get; set; }

        [Display(Name = "编码")]
        [StringLength(128)]
        [Required]
        public string DefinitionCode { get; set; }

        /// <summary>
        /// The name may hold up to 256 characters, twice the 128 allowed for DefinitionCode and
        /// WorkFlowTypeName.
        /// </summary>
        [Display(Name = "流程名称")]
        [Required]
        [StringLength(256)]
        public string DefinitionName { get; set; }

        [Display(Name = "流程类型编号")]
        public long WorkFlowTypeId { get; set; }

        [Display(Name = "流程类型名称")]
        [StringLength(128)]
        [Required]
        public string WorkFlowTypeName { get; set; }

        /// <summary>
        /// This class holds no step nodes, so nothing here checks this flag against any step data.
        /// </summary>
        [Display(Name = "是否无流程")]
        public bool IsNoStep { get; set; }

        [Display(Name = "是否启用")]
        public bool InUse { get; set; }

        [Display(Name = "描述")]
        [StringLength(512)]
        public string Description { get; set; }

        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }

        [Display(Name = "创建人Id")]
        public int CreateUserId { get; set; }

        [Display(Name = "创建人")]
        [Required]
        [StringLength(64)]
        public string CreateUserName { get; set; }

        /// <summary>
        /// The three edit fields are optional, unlike the creation fields, so a record that was
        /// never edited can leave them all empty.
        /// </summary>
        [Display(Name = "修改日期")]
        public DateTime? EditDate { get; set; }

        [Display(Name = "修改人Id")]
        public int? EditUserId { get; set; }

        [Display(Name = "修改人")]
        [StringLength(64)]
        public string EditUserName { get; set; }

        [Display(Name = "组织代码")]
        [Required]
        [StringLength(128)]
        public string OrgCode { get; set; }

        [Display(Name = "组织名称")]
        [Required]
        [StringLength(128)]
        public string OrgName { get; set; }
    }
}
