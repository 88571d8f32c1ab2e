/*
 * Bridges grid layout persistence to the remote IUserGridLayoutService. On load it turns the
 * service's layout string into a UTF-8 Stream, and on save it turns a Stream back into a UTF-8
 * string.
 */
using System;
using System.Text;
using DevExpress.XtraPivotGrid;
using System.IO;
using DevExpress.XtraEditors;
using TorvoBex.Service.Sys;
using TorvoBex.Model;
using TorvoBex.Framework.Utility;

namespace TorvoBex.Framework.Controls
{
    public class GridControlExtRemotePropertyForWCF: IGridControlExtRemoteProperty
    {
        #region IGridControlExtRemoteProperty 成员
        public void DelProperty(string elementName)
        {
            ServiceFactory.Invoke<IUserGridLayoutService>(f => f.DeleteUserGridLayout(elementName));
        }

        public System.IO.Stream GetProperty(string elementName)
        {
            // The lookup is keyed by current user id, organization code and element name; null
            // means nothing is stored.
            UserGridLayout model = ServiceFactory.Invoke<IUserGridLayoutService, UserGridLayout>(f => f.GetEntityByKey(AppContext.UserId, AppContext.OrgCode,elementName));
            if (model != null)
            {
                return new MemoryStream(Encoding.UTF8.GetBytes(model.Layout));
            }
            return null;
        }

        public void SaveProperty(string elementName, System.IO.Stream stream)
        {
            byte[] b = new byte[stream.Length];
            // Rewinds so that a freshly written stream is read from its start; the stream is
            // closed here, so callers must not reuse it.
            stream.Position = 0;
            stream.Read(b, 0, Convert.ToInt32(stream.Length));
            string layout = Encoding.UTF8.GetString(b);
            b = null; stream.Close();
            ServiceFactory.Invoke<IUserGridLayoutService>(f => f.SaveUserGridLayout(elementName, layout));
        }

        public int GetVersionNo(string elementName)
        {
            return ServiceFactory.Invoke<IUserGridLayoutService, int>(f => f.GetVersionNo(elementName));
        }
        #endregion
    }
}
