/*
 * Reads one organization's configuration value by key, as a Boolean.
 */
namespace TorvoBex.Service.Sys
{
    /// <summary>
    /// 机构参数
    /// </summary>
    public interface IConfigService
    {
        bool GetValueToBoolean(string orgCode, string key);
    }
}
