/*
 * Describes one step node of a workflow definition. It records the node's place under a parent
 * node, its kind, who acts on it, whether it may be forwarded and its sort order. Audit and
 * organisation fields are added alongside, each validated through DataAnnotations.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.WF
{
    /// <summary>
    /// 流程步骤节点
    /// </summary>
    public class WorkFlowStepNodeClientDto : DtoBase
    {
        [Display(Name = "流程节点编号")]
        public long WorkerFlowStepNodeId { get; set; }

        [Display(Name = "流程节点名称")]
        [Required]
        [StringLength(128)]
        public string Name { get; set; }

        [Display(Name = "流程定义编号")]
        public long WorkFlowDefinitionId { get; set; }

        [Display(Name = "流程定义名称")]
        [Required]
        [StringLength(128)]
        public string WorkFlowDefinitionName { get; set; }

        /// <summary>
        /// The parent id is a non-nullable long and ParentStepNodeName is Required, so validation
        /// needs a non-empty parent name for every node type, including a start node.
        /// </summary>
        [Display(Name = "父流程节点编号")]
        public long ParentStepNodeId { get; set; }

        [Display(Name = "父级节点名称")]
        [Required]
        [StringLength(128)]
        public string ParentStepNodeName { get; set; }

        /// <summary>
        /// The node type follows the label: 0 start, 1 normal, 2 end. Nothing here limits it to
        /// those values.
        /// </summary>
        [Display(Name = "节点类型(0、起始节点 1、正常节点 2、结束节点)")]
        public int NodeType { get; set; }

        /// <summary>
        /// Per the label, 0 marks ActorIds and ActorNames as users and 1 marks them as posts.
        /// </summary>
        [Display(Name = "执行者类型(0、用户 1、岗位)")]
        public int ActorType { get; set; }

        /// <summary>
        /// The ids and names are single strings capped at 512 and 1024 characters, so several
        /// actors can share one field. No separator is defined in this class.
        /// </summary>
        [Display(Name = "执行者编号")]
        [Required]
        [StringLength(512)]
        public string ActorIds { get; set; }

        [Display(Name = "执行者名称")]
        [Required]
        [StringLength(1024)]
        public string ActorNames { get; set; }

        [Display(Name = "是否可以转派")]
        public bool CanForward { get; set; }

        /// <summary>
        /// A plain int sort key with no range check, so duplicate or negative values pass
        /// validation.
        /// </summary>
        [Display(Name = "排序")]
        public int Order { get; set; }

        [Display(Name = "备注")]
        [StringLength(512)]
        public string Remark { get; set; }

        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }

        [Display(Name = "创建人Id")]
        public int CreateUserId { get; set; }

        [Display(Name = "创建人")]
        [Required]
        [StringLength(64)]
        public string CreateUserName { get; set; }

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
