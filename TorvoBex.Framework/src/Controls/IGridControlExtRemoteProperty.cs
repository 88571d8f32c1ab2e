/*
 * Stores a grid's saved properties remotely, keyed by element name, as a stream that can be read,
 * written or deleted, along with a version number.
 */
using System.IO;

namespace TorvoBex.Framework.Controls
{
    /// <summary>
    /// 表格属性的远程存取(按表格ID)
    /// </summary>
    public interface IGridControlExtRemoteProperty
    {
        void DelProperty(string elementName);

        Stream GetProperty(string elementName);

        void SaveProperty(string elementName, Stream stream);

        int GetVersionNo(string elementName);
    }
}
