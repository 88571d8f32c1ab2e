/*
 * Records a print log entry under a report class code and log key, and reads those entries back
 * for the same pair.
 */
using System.Collections.Generic;
using TorvoBex.Model.Sys;

namespace TorvoBex.Service.Sys
{
    public interface IReportPrintLogService
    {
        void CreateLog(string classCode, string logKey);

        List<ReportPrintLog> GetPrintLogList(string classCode, string logKey);
    }
}
