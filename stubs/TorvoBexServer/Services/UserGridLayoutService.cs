// Stand-in for the TorvoBex application server: grid layouts per user, organisation and element name.
using TorvoBex.Model;
using TorvoBex.Service.Sys;

namespace TorvoBexServer.Services
{
    public class UserGridLayoutService : IUserGridLayoutService
    {
        public void DeleteUserGridLayout(string elementName)
        {
            var session = CallContext.RequireSession();
            Store.Data.GridLayouts.RemoveAll(l => l.UserId == session.UserId && l.OrgCode == session.OrgCode && l.ElementName == elementName);
        }

        public UserGridLayout GetEntityByKey(int userId, string orgCode, string elementName)
        {
            CallContext.RequireSession();
            return Store.Data.GridLayouts.Find(l => l.UserId == userId && l.OrgCode == orgCode && l.ElementName == elementName);
        }

        public void SaveUserGridLayout(string elementName, string layout)
        {
            var session = CallContext.RequireSession();
            var model = GetEntityByKey(session.UserId, session.OrgCode, elementName);
            if (model == null)
            {
                model = new UserGridLayout { UserId = session.UserId, OrgCode = session.OrgCode, ElementName = elementName };
                Store.Data.GridLayouts.Add(model);
            }
            model.Layout = layout;
            model.VersionNo++;
        }

        public int GetVersionNo(string elementName)
        {
            var session = CallContext.RequireSession();
            var model = GetEntityByKey(session.UserId, session.OrgCode, elementName);
            return model == null ? -1 : model.VersionNo;
        }
    }
}
