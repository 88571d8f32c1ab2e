// Stand-in for the TorvoBex application server: print logs.
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoBex.Model.Sys;
using TorvoBex.Service.Sys;

namespace TorvoBexServer.Services
{
    public class ReportPrintLogService : IReportPrintLogService
    {
        public void CreateLog(string classCode, string logKey)
        {
            var user = CallContext.CurrentUser();
            Store.Data.PrintLogs.Add(new ReportPrintLog
            {
                PrintLogId = Store.Data.PrintLogs.Select(l => l.PrintLogId).DefaultIfEmpty(0).Max() + 1,
                ClassCode = classCode,
                LogKey = logKey,
                UserId = user.UserId,
                UserName = user.UserName,
                PrintTime = DateTime.Now
            });
        }

        public List<ReportPrintLog> GetPrintLogList(string classCode, string logKey)
        {
            CallContext.RequireSession();
            return Store.Data.PrintLogs.Where(l => l.ClassCode == classCode && l.LogKey == logKey).OrderByDescending(l => l.PrintTime).ToList();
        }
    }
}
