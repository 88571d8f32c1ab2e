/*
 * Service contract that queries workflow posts, optionally filtered by post code.
 */
using System.Collections.Generic;
using TorvoBex.Model;

namespace TorvoBex.Service.Crm
{
    public interface IWorkflowPostService
    {
        /// <summary>
        /// 岗位列表, postCode为空时返回全部
        /// </summary>
        List<WorkflowPost> Query(string postCode);
    }
}
