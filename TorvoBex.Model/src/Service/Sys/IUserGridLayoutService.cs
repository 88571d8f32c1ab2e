/*
 * Stores, loads and deletes saved grid layouts keyed by element name. GetEntityByKey takes the
 * user and organization explicitly, while the other methods take only the element name.
 */
using TorvoBex.Model;

namespace TorvoBex.Service.Sys
{
    /// <summary>
    /// 当前用户的表格布局
    /// </summary>
    public interface IUserGridLayoutService
    {
        void DeleteUserGridLayout(string elementName);

        UserGridLayout GetEntityByKey(int userId, string orgCode, string elementName);

        void SaveUserGridLayout(string elementName, string layout);

        /// <summary>
        /// 版本号, 无布局时为-1
        /// </summary>
        int GetVersionNo(string elementName);
    }
}
