// Stand-in for the TorvoBex application server: configuration flags by organisation and key.
using TorvoBex.Service.Sys;

namespace TorvoBexServer.Services
{
    public class ConfigService : IConfigService
    {
        public bool GetValueToBoolean(string orgCode, string key)
        {
            CallContext.RequireSession();
            var config = Store.Data.Configs.Find(c => c.OrgCode == orgCode && c.Key == key);
            if (config == null)
            {
                return false;
            }
            string value = (config.Value ?? "").Trim().ToLower();
            return value == "1" || value == "true" || value == "是";
        }
    }
}
