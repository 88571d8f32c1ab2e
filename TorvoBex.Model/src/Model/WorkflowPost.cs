/*
 * Workflow post entity holding a post code and name.
 */
using System;

namespace TorvoBex.Model
{
    /// <summary>
    /// 工作岗位
    /// </summary>
    [Serializable]
    public class WorkflowPost : EntityBase
    {
        public string PostCode { get; set; }

        public string PostName { get; set; }
    }
}
