/*
 * Copies the page index, page size, total count and total pages of an IPagedList into a new
 * PagerInfo.
 */
using TorvoBex.Model;

namespace TorvoBex.DTO
{
    public static class PagerExtensions
    {
        public static PagerInfo ToPager<T>(this IPagedList<T> list)
        {
            return new PagerInfo
            {
                CurrenetPageIndex = list.PageIndex,
                PageSize = list.PageSize,
                RecordCount = list.TotalCount,
                TotalPages = list.TotalPages
            };
        }
    }
}
