using System.Collections.Generic;

namespace TorvoBex.DTO
{
    /// <summary>
    /// 表示页面数据子集支持对底层数据源进行分页处理的接口.
    /// </summary>
    /// <typeparam name="T">数据类型</typeparam>
    public interface IPagedList<T> : IList<T>, ICollection<T>, IEnumerable<T>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Gets a value that represents a zero-based index within the data source.
        /// </summary>
        /// <returns>The 0-based index of a page within a paged data source.</returns>
        int PageIndex { get; }
        /// <summary>
        /// Gets a value that represents the size of a page in terms of rows the
        /// contents contain.
        /// </summary>
        /// <returns>The number of rows contained within individual pages.</returns>
        int PageSize { get; }
        /// <summary>
        /// Gets a value that represents the total number of records in the datasource.
        /// </summary>
        /// <returns>The total number of rows available in the page's datasource.</returns>
        int TotalCount { get; }
        /// <summary>
        /// Gets a value that represents the total page count in the datasource.
        /// </summary>
        /// <returns>The total number of pages available in the page's datasource.</returns>
        int TotalPages { get; }

        /// <summary>
        /// Gets a value that represents if there are previous page exists.
        /// </summary>
        /// <returns>Boolean value if the PageIndex is greater than 0.</returns>
        bool HasPreviousPage { get; }

        /// <summary>
        /// Gets a value that represents if there are any more pages in the datasource.
        /// </summary>
        /// <returns>Boolean if the number of pages in the datasource are greater than the value of PageIndex.</returns>
        bool HasNextPage { get; }
    }
}
