/*
 * Persists PivotGridControl layouts per user as versioned XML files under the application base
 * directory, in a folder named by user code, and syncs them with GridControlExt.Remote when it is
 * set. A grid's id is its name prefixed by its UIBase and PopFormBase ancestors, so the same
 * control name on different forms keeps separate layouts. The remote version number picks the
 * local file name, making the local file a cache of that version. Post field captions come from a
 * lazily loaded post list.
 */
using TorvoBex.DTO;
using TorvoBex.Framework.Utility;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace TorvoBex.Framework
{
    public static class PivotGridControlExt
    {
        public static void SaveProperty(this PivotGridControl grid)
        {
            string name = grid.GetGridId();
            int verNo = 0;
			 if (TorvoBex.Framework.Controls.GridControlExt.Remote != null)
            {
                verNo = TorvoBex.Framework.Controls.GridControlExt.Remote.GetVersionNo(name);
            }
            // -1, or 0 when no remote store is set, leads to version 1; otherwise the next number
            // is used, e.g. remote version 3 writes name_4.xml.
            if (verNo == -1)
            {
                verNo = 1;
            }
            else
            {
                verNo++;
            }
            string path = Thread.GetDomain().BaseDirectory + @"\" + AppContext.UserCode + @"\" + name + "_" + verNo + ".xml";
            if (!Directory.Exists(Thread.GetDomain().BaseDirectory + @"\" + AppContext.UserCode + @"\"))
            {
                Directory.CreateDirectory(Thread.GetDomain().BaseDirectory + @"\" + AppContext.UserCode + @"\");
            }
            grid.SaveLayoutToXml(path, OptionsLayoutBase.FullLayout);
            if (TorvoBex.Framework.Controls.GridControlExt.Remote != null)
            {
                MemoryStream stream = new MemoryStream();
                grid.SaveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
                // The WCF implementation rewinds the stream itself and closes it, in which case
                // CanRead is false and the block below is skipped.
                TorvoBex.Framework.Controls.GridControlExt.Remote.SaveProperty(name, stream);
               
                if (stream != null)
                {
                    if (stream.CanRead)
                    {
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                }
            }
        }

        public static void LoadProperty(this PivotGridControl grid)
        {
            // Without a remote store version 1 is assumed; -1 from the store means no saved
            // layout, so the grid keeps its current layout.
            int verNo =  1;
            string name = grid.GetGridId();
            if (TorvoBex.Framework.Controls.GridControlExt.Remote != null)
            {
                verNo = TorvoBex.Framework.Controls.GridControlExt.Remote.GetVersionNo(name);
            }
            if (verNo == -1)
            {
                return;
            }
            string path = Thread.GetDomain().BaseDirectory + @"\" + AppContext.UserCode + @"\" + name + "_" + verNo + ".xml";
            // A local file for this version is preferred; otherwise the remote layout is applied
            // and written locally under the same version, so the next load reads it from disk.
            if (File.Exists(path))
            {
                grid.RestoreLayoutFromXml(path, OptionsLayoutBase.FullLayout);
            }
            else if (TorvoBex.Framework.Controls.GridControlExt.Remote != null)
            {
                Stream property = TorvoBex.Framework.Controls.GridControlExt.Remote.GetProperty(name);
                if (property != null)
                {                    
                    grid.RestoreLayoutFromStream(property, OptionsLayoutBase.FullLayout);
                    if (property != null)
                    {
                        if (property.CanRead)
                        {
                            property.Close();
                            property.Dispose();
                            property = null;
                        }
                    }
                    if (!Directory.Exists(Thread.GetDomain().BaseDirectory + @"\" + AppContext.UserCode + @"\"))
                    {
                        Directory.CreateDirectory(Thread.GetDomain().BaseDirectory + @"\" + AppContext.UserCode + @"\");
                    }
                    grid.SaveLayoutToXml(path, OptionsLayoutBase.FullLayout);
                
                }
            }
        }

        public static void DelProperty(this PivotGridControl grid)
        {
            string directoryName = Thread.GetDomain().BaseDirectory + @"\" + AppContext.UserCode + @"\";
            string gridId = grid.GetGridId();
            if (Directory.Exists(directoryName))
            {
                // Every local version of this grid matches gridId_*.xml, so all of them are
                // deleted before the remote entry.
                string[] files = Directory.GetFiles(directoryName, gridId + "_*.xml");
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            if (TorvoBex.Framework.Controls.GridControlExt.Remote != null)
            {
                TorvoBex.Framework.Controls.GridControlExt.Remote.DelProperty(gridId);
            }
        }

        public static string GetGridId(this PivotGridControl grid)
        {
            string gridId = grid.Name;
            // Each matching ancestor prefixes its name while walking outward, so the outermost
            // comes first: pivot1 on a UIBase named Orders gives Orders_pivot1.
            for (var parent = grid.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is UIBase || parent is PopFormBase)
                {
                    gridId = parent.Name + "_" + gridId;
                }
            }
            return gridId;
        }


        /// <summary>
        /// Loaded on first use by AutoHanldePostColumnName and kept apart from the
        /// GridControlHelper cache, so each class queries the service once.
        /// </summary>
        static System.Collections.Generic.List<TorvoBex.Model.WorkflowPost> postCache;


        /// <summary>
        /// Grid 创建自动处理生产状态显示
        /// </summary>       
        public static void AutoHanldePostColumnName(this PivotGridControl grid, bool hasWorkOrderDateColumn = false)
        {
            if (postCache == null)
            {
                postCache = ServiceFactory.Invoke<TorvoBex.Service.Crm.IWorkflowPostService, System.Collections.Generic.List<Model.WorkflowPost>>(f => f.Query(null));
            }
            foreach (var item in postCache)
            {
                // Exceptions for a single post are swallowed, so a failed lookup or a null code
                // does not stop captions for the remaining posts.
                try
                {
                    string postCode = item.PostCode.Trim();
                    var column = grid.Fields[postCode];
                    if (column != null)
                    {
                        column.Caption = item.PostName;
                    }
                    if (hasWorkOrderDateColumn)
                    {
                        var workOrderDateColumn = grid.Fields[postCode + "WorkOrderDate"];
                        if (workOrderDateColumn != null)
                        {
                            workOrderDateColumn.Caption = string.Format("派{0}日期", item.PostName);  
                        }
                    }
                }
                catch { 
                
                }
            }
            return;

        }

        
    }
}
