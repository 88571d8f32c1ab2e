/*
 * Tests of model and DTO rules that need no server or UI. They cover the column-data factory for
 * each custom form column type, list and query paging through PageResult and PagerInfo, the
 * deleted-entity tracking of EntityCollection, and small DTO rules for derived values, equality
 * and ToString. A private stub of IPagedList with fixed numbers feeds the ToPager test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoBex.CF;
using TorvoBex.DTO;
using TorvoBex.DTO.BO;
using TorvoBex.DTO.CF;
using TorvoBex.DTO.Camera;
using TorvoBex.DTO.OA;
using TorvoBex.DTO.Sys;
using Xunit;

namespace TorvoBex.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Each row gives a column type with its expected SQL data type, default length and whether
        /// it is a custom picker column.
        /// </summary>
        [Theory]
        [InlineData(FormDefineColumnType.Long, "bigint", "", false)]
        [InlineData(FormDefineColumnType.Decimal, "numeric", "18,4", false)]
        [InlineData(FormDefineColumnType.PrimaryKey, "nvarchar", "64", false)]
        [InlineData(FormDefineColumnType.SingleText, "nvarchar", "64", false)]
        [InlineData(FormDefineColumnType.MultiText, "nvarchar", "512", false)]
        [InlineData(FormDefineColumnType.Date, "datetime", "", false)]
        [InlineData(FormDefineColumnType.Options, "nvarchar", "64", false)]
        [InlineData(FormDefineColumnType.Bool, "bit", "", false)]
        [InlineData(FormDefineColumnType.IntentCustomer, "nvarchar", "32", true)]
        [InlineData(FormDefineColumnType.Material, "nvarchar", "32", true)]
        [InlineData(FormDefineColumnType.Quota, "nvarchar", "32", true)]
        [InlineData(FormDefineColumnType.Supply, "nvarchar", "32", true)]
        [InlineData(FormDefineColumnType.SaleCustomer, "nvarchar", "32", true)]
        [InlineData(FormDefineColumnType.Worker, "nvarchar", "32", true)]
        [InlineData(FormDefineColumnType.User, "nvarchar", "32", true)]
        [InlineData(FormDefineColumnType.BudgetDetail, "nvarchar", "32", true)]
        [InlineData(FormDefineColumnType.FileAttachment, "nvarchar", "64", true)]
        public void CustomColumnDataFactory_GivesTheColumnDataOfEachType(string type, string dataType, string length, bool custom)
        {
            var data = CustomColumnDataFactory.CreateCustomColumnData(type);
            Assert.Equal(type, data.ValueType);
            Assert.Equal(dataType, data.GetDataColumnType());
            Assert.Equal(length, data.GetDefaultLength());
            Assert.Equal(custom, data.IsCustom);
            // Ties the rows to GetNoLengthTypes: a type is in that list exactly when its expected
            // length is empty.
            Assert.Equal(FormDefineColumnType.GetNoLengthTypes().Contains(type), length == "");
            if (custom)
            {
                // 选择器列: 主键列不显示, 其余列显示
                Assert.NotEmpty(data.OptionColumns);
                Assert.All(data.OptionColumns, c => Assert.Equal(c.IsPrimary, c.IsNotShow()));
            }
        }

        [Fact]
        public void CustomColumnDataFactory_RefusesAnUnknownType()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => CustomColumnDataFactory.CreateCustomColumnData("不存在"));
        }

        [Fact]
        public void PageResult_PagesAListAndAQuery()
        {
            // 23 items with a page size of 10 give 3 pages. Pages count from 1, so page 2 holds
            // items 11 to 20.
            var source = Enumerable.Range(1, 23).ToList();
            var middle = new PageResult<int>(source, 2, 10);
            Assert.Equal(Enumerable.Range(11, 10), middle.Rows);
            Assert.Equal(3, middle.Pager.TotalPages);
            Assert.Equal(23, middle.Pager.RecordCount);

            // The IQueryable overload must give the same paging. The last page is partial and
            // holds only the 3 leftover items.
            var last = new PageResult<int>(source.AsQueryable(), 3, 10);
            Assert.Equal(new[] { 21, 22, 23 }, last.Rows);
            Assert.Equal(3, last.Pager.CurrenetPageIndex);
            Assert.Equal(3, last.Pager.TotalPages);
        }

        [Fact]
        public void PagerInfo_RaisesOnPageInfoChanged()
        {
            var pager = new PagerInfo();
            var seen = new List<int>();
            // Each event records index*100+size. The first entry, 20, shows the index is 0 before
            // it is set. The three entries show that each of the three setters raises the event
            // once.
            pager.OnPageInfoChanged += p => seen.Add(p.CurrenetPageIndex * 100 + p.PageSize);
            pager.PageSize = 20;
            pager.CurrenetPageIndex = 2;
            pager.RecordCount = 55;
            Assert.Equal(new[] { 20, 220, 220 }, seen);
        }

        [Fact]
        public void ToPager_CopiesThePagedListsPosition()
        {
            // The stub's fixed PageIndex, PageSize, TotalCount and TotalPages must be copied into
            // the PagerInfo fields. 41 records at 2 per page is 21 pages.
            var pager = new PagedList { 1, 2 }.ToPager();
            Assert.Equal(3, pager.CurrenetPageIndex);
            Assert.Equal(2, pager.PageSize);
            Assert.Equal(41, pager.RecordCount);
            Assert.Equal(21, pager.TotalPages);
        }

        [Fact]
        public void EntityCollection_KeepsRemovedAndClearedEntitiesAsDeleted()
        {
            var list = new TorvoBex.Model.EntityCollection<TorvoBex.Model.Sys.FileAttachment>();
            var saved = new TorvoBex.Model.Sys.FileAttachment { __State = System.Data.DataRowState.Unchanged };
            var removed = new TorvoBex.Model.Sys.FileAttachment { __State = System.Data.DataRowState.Modified };
            // Items start as Modified, Unchanged and Added. Removing and clearing must keep the
            // first two, in removal order, in GetAllList as Deleted. The Added item, never saved,
            // disappears entirely.
            list.Add(removed);
            list.Add(saved);
            list.Add(new TorvoBex.Model.Sys.FileAttachment { __State = System.Data.DataRowState.Added });
            list.Remove(removed);
            list.Clear();
            Assert.Empty(list);
            Assert.Equal(new[] { removed, saved }, list.GetAllList());
            Assert.All(list.GetAllList(), f => Assert.Equal(System.Data.DataRowState.Deleted, f.__State));
        }

        [Fact]
        public void DtoRules()
        {
            // CollectedPercentage is 0 while DueAmount is 0. With 200 due it is (30 + 20) / 200 =
            // 0.25.
            var finance = new PGFinanceInfoDto { ReceivedDesignCharge = 30, ReceivedPGAmount = 20 };
            Assert.Equal(0m, finance.CollectedPercentage);
            finance.DueAmount = 200;
            Assert.Equal(0.25m, finance.CollectedPercentage);

            // WeekNo must equal the DayOfWeek number of CreateDate.
            Assert.Equal((int)DayOfWeek.Friday, new AttendanceDetailDto { CreateDate = new DateTime(2026, 12, 11) }.WeekNo);

            // NavBarItemDto equality looks only at PRCode, and Caption is ignored. Distinct giving
            // 2 shows the hash code agrees with Equals.
            Assert.True(new NavBarItemDto { PRCode = "P1", Caption = "a" }.Equals(new NavBarItemDto { PRCode = "P1", Caption = "b" }));
            Assert.False(new NavBarItemDto { PRCode = "P1" }.Equals(new NavBarItemDto { PRCode = "P2" }));
            Assert.Equal(2, new[] { new NavBarItemDto { PRCode = "P1" }, new NavBarItemDto { PRCode = "P1" }, new NavBarItemDto { PRCode = "P2" } }.Distinct().Count());

            // GetNoLengthTypes must return exactly these three types, in this order.
            Assert.Equal(new[] { FormDefineColumnType.Long, FormDefineColumnType.Date, FormDefineColumnType.Bool }, FormDefineColumnType.GetNoLengthTypes());

            Assert.Equal("机构", new ComboxItem { Text = "机构", Value = "001" }.ToString());
            Assert.Equal("高清", new Videoqualityinfo { VideoQualityName = "高清" }.ToString());
        }

        /// <summary>
        /// Stub with fixed paging numbers for ToPager. Its two list items are not used by the
        /// checks.
        /// </summary>
        private class PagedList : List<int>, IPagedList<int>
        {
            public int PageIndex { get { return 3; } }
            public int PageSize { get { return 2; } }
            public int TotalCount { get { return 41; } }
            public int TotalPages { get { return 21; } }
            public bool HasPreviousPage { get { return true; } }
            public bool HasNextPage { get { return true; } }
        }
    }
}
