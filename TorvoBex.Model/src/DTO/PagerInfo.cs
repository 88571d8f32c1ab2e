/*
 * Holds paging state. The setters for the page index, page size and record count each store the
 * value and then raise OnPageInfoChanged with this instance. TotalPages is a plain property that
 * raises nothing and is never recomputed here, so whoever sets size or count must also set it.
 */
namespace TorvoBex.DTO
{

    public class PagerInfo
    {
        /// <summary>
        /// Fires on every assignment, even when the value is unchanged. An object initializer that
        /// sets all three watched properties therefore notifies an attached handler three times.
        /// </summary>
        public event PageInfoChanged OnPageInfoChanged;

        /// <summary>
        /// 当前页
        /// </summary>
        private int currenetPageIndex;
        public int CurrenetPageIndex
        {
            get { return currenetPageIndex; }
            set
            {
                currenetPageIndex = value;
                if (OnPageInfoChanged != null)
                    OnPageInfoChanged(this);
            }
        }

        /// <summary>
        /// 每页显示多少条记录
        /// </summary>
        private int pageSize;
        public int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = value;
                if (OnPageInfoChanged != null)
                    OnPageInfoChanged(this);
            }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        private int recordCount;

        /// <summary>
        /// 总记录数
        /// </summary>
        public int RecordCount
        {
            get { return recordCount; }
            set
            {
                recordCount = value;
                if (OnPageInfoChanged != null)
                    OnPageInfoChanged(this);
            }
        }
        /// <summary>
        /// 总共多少页
        /// </summary>
        public int TotalPages { get; set; }

    }
}
