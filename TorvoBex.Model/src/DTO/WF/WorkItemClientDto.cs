/*
 * Holds one work item: a single actor's task within a step node instance. It records the outcome,
 * a comment and start and end times, along with the audit and organisation fields and a flag for
 * whether the approval can be forwarded.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.WF
{
    /// <summary>
    /// 工作项
    /// </summary>
    public class WorkItemClientDto : DtoBase
    {
        [Display(Name = "工作编号")]
        public long WorkItemId { get; set; }

        /// <summary>
        /// Both parent ids are non-nullable, so each item carries its step node instance id and its
        /// workflow instance id directly.
        /// </summary>
        [Display(Name = "流程步骤实例编号")]
        public long StepNodeInstanceId { get; set; }

        [Display(Name = "流程实例编号")]
        public long WorkFlowInstanceId { get; set; }

        [Display(Name = "开始时间")]
        public DateTime StartTime { get; set; }

        [Display(Name = "结束时间")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Unlike the ActorIds strings on step nodes, this is one optional actor, and it may stay
        /// empty while no one is assigned.
        /// </summary>
        [Display(Name = "执行人编号")]
        public int? ActorId { get; set; }

        [Display(Name = "执行人")]
        [StringLength(64)]
        public string ActorName { get; set; }

        /// <summary>
        /// State is a nullable int. Per the label, 0 means not handled, 1 passed, 2 rejected and 3
        /// expired, and null is a separate case from 0.
        /// </summary>
        [Display(Name = "状态 0、未办理 1、通过 2、未通过 3、已过期")]
        public int? State { get; set; }

        [Display(Name = "意见")]
        [StringLength(1024)]
        public string Comment { get; set; }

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

        /// <summary>
        /// Like every other workflow DTO here, OrgCode and OrgName are Required with 128-character
        /// limits.
        /// </summary>
        [Display(Name = "组织名称")]
        [Required]
        [StringLength(128)]
        public string OrgName { get; set; }
        /// <summary>
        /// 是否可以转派审批
        /// </summary>
        public bool IsCanForword { get; set; }
    }
}
