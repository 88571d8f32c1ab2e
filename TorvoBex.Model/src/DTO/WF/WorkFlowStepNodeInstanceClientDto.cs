/*
 * Records one step node as it runs inside a workflow instance. It links back to the node and the
 * instance, holds its actors as strings, and tracks its state and times. It also carries audit
 * fields and the list of work items raised for the step, which is how WorkFlowInstanceClientDto
 * reaches individual work items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.WF
{
    /// <summary>
    /// 流程步骤节点实例
    /// </summary>
    public class WorkFlowStepNodeInstanceClientDto : DtoBase
    {
        [Display(Name = "流程节点实例编号")]
        public long WorkFlowStepNodeInstanceId { get; set; }

        [Display(Name = "名称")]
        [StringLength(128)]
        public string Name { get; set; }

        /// <summary>
        /// Both links are nullable, unlike the non-nullable ids on WorkFlowStepNodeClientDto, so an
        /// instance can exist without a node id or an instance id set.
        /// </summary>
        [Display(Name = "流程节点编号")]
        public long? WorkFlowStepNodeId { get; set; }

        [Display(Name = "流程实例编号")]
        public long? WorkFlowInstanceId { get; set; }

        [Display(Name = "执行者类型(0、用户 1、岗位)")]
        public int ActorType { get; set; }

        [Display(Name = "执行者编号")]
        [Required]
        [StringLength(512)]
        public string ActorIds { get; set; }

        [Display(Name = "执行者名称")]
        [Required]
        [StringLength(1024)]
        public string ActorNames { get; set; }

        /// <summary>
        /// The matching flag on WorkFlowStepNodeClientDto is named CanForward, and on
        /// WorkItemClientDto it is named IsCanForword.
        /// </summary>
        [Display(Name = "是否可以转派")]
        public bool IsForward { get; set; }

        [Display(Name = "开始时间")]
        public DateTime StartTime { get; set; }

        [Display(Name = "结束时间")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Uses the same codes as WorkFlowInstanceClientDto: 0 initialised, 1 running, 2 finished,
        /// 3 aborted.
        /// </summary>
        [Display(Name = "实例状态(0、初始化 1、执行中 2、完成 3、中止)")]
        public int InstanceState { get; set; }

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

        /// <summary>
        /// The list has no initialiser, so it stays null until it is assigned. A step with no work
        /// items can therefore show either null or an empty list.
        /// </summary>
        public List<WorkItemClientDto> WorkItemClientDtos { get; set; }
    }
}
