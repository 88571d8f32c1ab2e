/*
 * Read-only grid window that lists the print log records for one report class and log key. Columns
 * are built by reflection from the ReportPrintLog properties that carry a Display attribute. The
 * list fetched through IReportPrintLogService is then bound to the grid.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Windows.Forms;
using TorvoBex.Framework.Utility;
using TorvoBex.Model.Sys;
using TorvoBex.Service.Sys;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 查看打印日志
    /// </summary>
    public class PrintLog : Form
    {
        public PrintLog(string classCode, string logKey)
        {
            // Must run first, because it creates gridPrintLog, which the loop below fills with
            // columns.
            InitializeComponent();
            foreach (PropertyInfo property in typeof(ReportPrintLog).GetProperties())
            {
                DisplayAttribute display = property.GetCustomAttribute<DisplayAttribute>();
                // Properties without a Display attribute get no column, and AutoGenerateColumns is
                // off, so they never appear.
                if (display == null)
                    continue;
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = "col" + property.Name;
                column.DataPropertyName = property.Name;
                column.HeaderText = display.Name;
                // Date values are shown down to the second.
                if (property.PropertyType == typeof(System.DateTime))
                    column.DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
                this.gridPrintLog.Columns.Add(column);
            }
            this.gridPrintLog.DataSource = ServiceFactory.Invoke<IReportPrintLogService, List<ReportPrintLog>>(f => f.GetPrintLogList(classCode, logKey));
        }

        private void InitializeComponent()
        {
            this.gridPrintLog = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrintLog)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPrintLog
            // 
            this.gridPrintLog.AllowUserToAddRows = false;
            this.gridPrintLog.AllowUserToDeleteRows = false;
            this.gridPrintLog.AutoGenerateColumns = false;
            this.gridPrintLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPrintLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPrintLog.Name = "gridPrintLog";
            this.gridPrintLog.ReadOnly = true;
            this.gridPrintLog.RowHeadersVisible = false;
            this.gridPrintLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // PrintLog
            // 
            this.ClientSize = new System.Drawing.Size(568, 383);
            this.Controls.Add(this.gridPrintLog);
            this.Name = "PrintLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印日志";
            ((System.ComponentModel.ISupportInitialize)(this.gridPrintLog)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gridPrintLog;
    }
}
