/*
 * Carries one workflow instance to the client. It holds the instance's identity and the definition
 * it runs, its state and times, audit and organisation fields, an optional intended-customer
 * block, and two child collections. DataAnnotations attributes give the labels and lengths and
 * mark the required fields. Through the step node instance list and the instance data collection,
 * one object can hold a whole tree: the steps, each step's work items, and the named data values.
 */
using TorvoBex.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.WF
{
    /// <summary>
    /// 客户端工作流实例Dto
    /// </summary>
    public class WorkFlowInstanceClientDto : DtoBase
    {
        [Display(Name = "流程实例编号")]
        public long WorkFlowInstanceId { get; set; }

        [Display(Name = "流程实例名称")]
        [Required]
        [StringLength(128)]
        public string InstanceName { get; set; }

        /// <summary>
        /// Code and Name repeat the definition's identity, with the same 128 and 256 character
        /// limits as WorkFlowDefinitionClientDto.
        /// </summary>
        [Display(Name = "流程定义编号")]
        public long WorkFlowDefinitionId { get; set; }

        [Display(Name = "编码")]
        [Required]
        [StringLength(128)]
        public string WorkFlowDefinitionCode { get; set; }

        [Display(Name = "流程名称")]
        [Required]
        [StringLength(256)]
        public string WorkFlowDefinitionName { get; set; }

        [Display(Name = "业务编号")]
        [StringLength(512)]
        public string BusinessId { get; set; }

        /// <summary>
        /// The state is a plain int whose meaning comes only from the label: 0 initialised, 1
        /// running, 2 finished, 3 aborted. No attribute here restricts it to that range, so any int
        /// passes validation.
        /// </summary>
        [Display(Name = "实例状态(0、初始化 1、执行中 2、完成 3、中止)")]
        public int InstanceState { get; set; }

        [Display(Name = "开始时间")]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// EndTime is nullable while StartTime is not, so an instance that has not ended can carry
        /// no end time.
        /// </summary>
        [Display(Name = "结束时间")]
        public DateTime? EndTime { get; set; }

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
        /// 表单参数
        /// </summary>
        [Display(Name = "表单参数")]
        [StringLength(512)]
        public string FormParam { get; set; }

        #region 意向客户

        /// <summary>
        /// 客户ID
        /// </summary>
        [Display(Name = "客户ID")]
        public long? IntentCustomerId { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        [StringLength(40)]
        [Display(Name = "客户编号")]
        public string CustomerNo { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        [Display(Name = "客户名称")]
        [StringLength(200)]
        public string CustomerName { get; set; }

        /// <summary>
        /// 业务数据字符串
        /// </summary>
        [Display(Name = "业务数据字符串")]
        public string InstanceDataInfo { get; set; }

        #endregion

        /// <summary>
        /// 工作步骤实例
        /// </summary>
        public List<WorkFlowStepNodeInstanceClientDto> WorkFlowStepNodeInstanceClientDto { get; set; }

        /// <summary>
        /// Unlike the step list, this collection is virtual and typed as ICollection, so a subclass
        /// may override it. WorkFlowAuditClientIndexDto holds the same element type as a List.
        /// Neither collection has an initialiser, so both stay null until they are assigned.
        /// </summary>
        public virtual ICollection<WorkFlowInstanceDataClientDto> WorkFlowInstanceDataClientDtos { get; set; }
    }
}
