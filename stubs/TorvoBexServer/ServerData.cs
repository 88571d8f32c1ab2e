// Stand-in for the TorvoBex application server: the data it keeps (loaded from data.json, changed in memory).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using TorvoBex.DTO.Sys;
using TorvoBex.Model;
using TorvoBex.Model.DTO;
using TorvoBex.Model.Sys;

namespace TorvoBexServer
{
    public class OrganizationRecord : Organization
    {
        public bool IsGroup { get; set; }

        public string GroupOrgCode { get; set; }

        public string AppCode { get; set; }

        public string StoreOrgCode { get; set; }

        public string StoreOrgName { get; set; }
    }

    public class UserRecord : User
    {
        public string Password { get; set; }

        public bool IsSysUser { get; set; }

        /// <summary>
        /// 可登录的机构, 第一个为默认机构
        /// </summary>
        public List<string> OrgCodes { get; set; } = new List<string>();

        public List<string> Permissions { get; set; } = new List<string>();
    }

    public class FormulaVariableRecord
    {
        public string OrgCode { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 0: 不限客户
        /// </summary>
        public long IntentCustomerId { get; set; }

        /// <summary>
        /// 空: 不限专项
        /// </summary>
        public string SpecialCode { get; set; }

        public decimal Value { get; set; }
    }

    public class ConfigRecord
    {
        public string OrgCode { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }

    public class ServerData
    {
        public string ServerVersion { get; set; }

        public bool IsNeedLockKey { get; set; }

        public List<OrganizationRecord> Organizations { get; set; } = new List<OrganizationRecord>();

        public List<UserRecord> Users { get; set; } = new List<UserRecord>();

        public List<UserGridLayout> GridLayouts { get; set; } = new List<UserGridLayout>();

        public List<WorkflowPost> WorkflowPosts { get; set; } = new List<WorkflowPost>();

        public List<ReportTemplate> ReportTemplates { get; set; } = new List<ReportTemplate>();

        public List<ReportPrintLog> PrintLogs { get; set; } = new List<ReportPrintLog>();

        public List<VIntentCustomer> IntentCustomers { get; set; } = new List<VIntentCustomer>();

        public List<FormDistributeDTO> FormDistributes { get; set; } = new List<FormDistributeDTO>();

        public List<Supply> Supplies { get; set; } = new List<Supply>();

        public List<SaleCustomer> SaleCustomers { get; set; } = new List<SaleCustomer>();

        public List<FormulaVariableRecord> FormulaVariables { get; set; } = new List<FormulaVariableRecord>();

        public List<RequiredCategoryViewDto> RequiredCategories { get; set; } = new List<RequiredCategoryViewDto>();

        public List<FileAttachment> FileAttachments { get; set; } = new List<FileAttachment>();

        public List<ConfigRecord> Configs { get; set; } = new List<ConfigRecord>();

        public ServerData Clone()
        {
            return JsonConvert.DeserializeObject<ServerData>(JsonConvert.SerializeObject(this));
        }
    }

    /// <summary>
    /// 当前数据与事务快照
    /// </summary>
    public static class Store
    {
        private static readonly Dictionary<string, ServerData> snapshots = new Dictionary<string, ServerData>();

        public static readonly object SyncRoot = new object();

        public static ServerData Data { get; private set; }

        /// <summary>
        /// 数据文件所在目录(files 文件夹在其下)
        /// </summary>
        public static string DataDirectory { get; private set; }

        public static void Load(string dataFile)
        {
            Data = JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(dataFile));
            DataDirectory = Path.GetDirectoryName(Path.GetFullPath(dataFile));
        }

        public static string BeginSnapshot()
        {
            string scopeId = Guid.NewGuid().ToString("N");
            snapshots[scopeId] = Data.Clone();
            return scopeId;
        }

        public static bool HasSnapshot(string scopeId)
        {
            return scopeId != null && snapshots.ContainsKey(scopeId);
        }

        public static void DropSnapshot(string scopeId)
        {
            RequireScope(scopeId);
            snapshots.Remove(scopeId);
        }

        public static void RestoreSnapshot(string scopeId)
        {
            RequireScope(scopeId);
            Data = snapshots[scopeId];
            snapshots.Remove(scopeId);
        }

        private static void RequireScope(string scopeId)
        {
            if (!HasSnapshot(scopeId))
            {
                throw new ServiceException("事务不存在或已结束！");
            }
        }
    }

    public class Session
    {
        public string TokenId { get; set; }

        public int UserId { get; set; }

        public string UserCode { get; set; }

        public string OrgCode { get; set; }

        public string MachineKey { get; set; }
    }

    /// <summary>
    /// 返回给用户看的业务错误
    /// </summary>
    public class ServiceException : Exception
    {
        public ServiceException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// 本次调用的会话(按Cookie TokenId)与事务(Cookie ScopeID)
    /// </summary>
    public static class CallContext
    {
        public static readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();

        [ThreadStatic]
        public static Session Current;

        public static Session RequireSession()
        {
            if (Current == null)
            {
                throw new ServiceException("未登录或登录已过期，请重新登录！");
            }
            return Current;
        }

        public static UserRecord CurrentUser()
        {
            int userId = RequireSession().UserId;
            return Store.Data.Users.Find(u => u.UserId == userId);
        }
    }
}
