/*
 * Print log entry for a report class and log key that records who printed and when. Properties
 * with a Display name become the grid columns in PrintLog.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.Model.Sys
{
    /// <summary>
    /// 打印日志
    /// </summary>
    [Serializable]
    public class ReportPrintLog : EntityBase
    {
        public long PrintLogId { get; set; }

        [Display(Name = "打印归类")]
        public string ClassCode { get; set; }

        [Display(Name = "日志Key")]
        public string LogKey { get; set; }

        public int UserId { get; set; }

        [Display(Name = "打印人")]
        public string UserName { get; set; }

        [Display(Name = "打印时间")]
        public DateTime PrintTime { get; set; }
    }
}
