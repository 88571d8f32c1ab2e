/*
 * Carries everything a print request needs: the report class code, named data sources and named
 * report parameters. It also holds flags for preview, saving from the preview and print logging,
 * plus a callback to run after printing. Preview and saving are on by default, and logging is off
 * until set.
 */
using System;
using System.Collections.Generic;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 打印参数：报表归类、数据源、参数及打印选项
    /// </summary>
    public class PrintEventArgs : EventArgs
    {
        private readonly Dictionary<string, object> printDataList = new Dictionary<string, object>();
        private readonly Dictionary<string, object> printParamList = new Dictionary<string, object>();

        public PrintEventArgs()
        {
            IsPrintView = true;
            IsCanSave = true;
        }

        /// <summary>
        /// 报表归类编码
        /// </summary>
        public string PrintClassCode { get; set; }

        /// <summary>
        /// 是否打印预览（否则直接打印）
        /// </summary>
        public bool IsPrintView { get; set; }

        /// <summary>
        /// 预览时是否可以保存
        /// </summary>
        public bool IsCanSave { get; set; }

        /// <summary>
        /// 打印后是否记录打印日志
        /// </summary>
        public bool IsCreatePrintLog { get; set; }

        /// <summary>
        /// 打印日志的关键字（如单据号）
        /// </summary>
        public string LogKey { get; set; }

        /// <summary>
        /// 打印完成后执行
        /// </summary>
        public Action PrintFinish { get; set; }

        /// <summary>
        /// 添加数据源（列表、DataTable或单个对象）
        /// </summary>
        public void AddPrintData(string name, object data)
        {
            // Uses the indexer, so adding the same name twice keeps the last value instead of
            // throwing.
            printDataList[name] = data;
        }

        /// <summary>
        /// 添加报表参数
        /// </summary>
        public void AddPrintParam(string name, object value)
        {
            printParamList[name] = value;
        }

        public Dictionary<string, object> GetPrintDataList()
        {
            // Returns the live dictionary, not a copy, so any changes a caller makes are seen by
            // later readers of these args.
            return printDataList;
        }

        public Dictionary<string, object> GetPrintParamList()
        {
            return printParamList;
        }
    }
}
