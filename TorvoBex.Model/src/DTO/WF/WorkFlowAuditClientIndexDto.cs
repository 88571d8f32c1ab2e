using TorvoBex.Model;
using System.Collections.Generic;

namespace TorvoBex.DTO.WF
{
    /// <summary>
    /// 审批详情Dto
    /// </summary>
    public class WorkFlowAuditClientIndexDto
    {
        /// <summary>
        /// 流程实例数据
        /// </summary>
        public List<WorkFlowInstanceDataClientDto> WorkflowInstanceDatas { get; set; }

        /// <summary>
        /// 流程工作项
        /// </summary>
        public WorkItemClientDto WorkItem { get; set; }

        /// <summary>
        /// 流程节点流程
        /// </summary>
        public List<WorkFlowStepNodeInstanceClientDto> StepNodeInstance { get; set; }
    }
}
