// Stand-in for the TorvoBex application server: workflow posts.
using System.Collections.Generic;
using System.Linq;
using TorvoBex.Model;
using TorvoBex.Service.Crm;

namespace TorvoBexServer.Services
{
    public class WorkflowPostService : IWorkflowPostService
    {
        public List<WorkflowPost> Query(string postCode)
        {
            CallContext.RequireSession();
            return Store.Data.WorkflowPosts.Where(p => string.IsNullOrEmpty(postCode) || p.PostCode == postCode).ToList();
        }
    }
}
