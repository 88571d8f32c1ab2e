/*
 * Holds one page of rows together with a PagerInfo that describes it. The page info is either
 * passed in ready-made or worked out by cutting a full query or list using 1-based page numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoBex.DTO
{
    /// <summary>
    /// 分页返回值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PageResult<T>
    {
        public List<T> Rows { get; set; }
        public PagerInfo Pager { get; set; }

        public PageResult()
        {
        }
        public PageResult(List<T> data, PagerInfo pager)
        {
            Rows = data;
            Pager = pager;
        }

        /// <summary>
        /// Counts the whole source first, then takes the page. For example, with 23 records and
        /// pageSize 10, TotalPages is ceil(2.3) = 3, and pageIndex 3 skips 20 rows and takes the
        /// last 3. An IQueryable source is evaluated twice, once for Count and once for the page.
        /// </summary>
        public PageResult(IQueryable<T> source, int pageIndex, int pageSize)
        {
            var recordCount = source.Count();
            this.Pager = new PagerInfo
            {
                RecordCount = recordCount,
                PageSize = pageSize,
                CurrenetPageIndex = pageIndex,
                TotalPages = (int)Math.Ceiling((double)recordCount / pageSize)
            };
            this.Rows = source.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }


        /// <summary>
        /// Applies the same arithmetic to an in-memory list, using its Count property.
        /// </summary>
        public PageResult(List<T> source, int pageIndex, int pageSize)
        {
            var recordCount = source.Count;
            this.Pager = new PagerInfo
            {
                RecordCount = recordCount,
                PageSize = pageSize,
                CurrenetPageIndex = pageIndex,
                TotalPages = (int)Math.Ceiling((double)recordCount / pageSize)
            };
            this.Rows = source.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }
    }
}
