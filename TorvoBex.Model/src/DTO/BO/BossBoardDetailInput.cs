using System;

namespace TorvoBex.DTO.BO
{
    /// <summary>
    /// BossBoard详细页查询基础
    /// </summary>
    public class BossBoardDetailBaseInput
    {
        /// <summary>
        /// OrgCode
        /// </summary>
        public string OrgCode { get; set; }
        /// <summary>
        /// 显示名(公司名或部门名)
        /// </summary>
        public string DetailName { get; set; }
    }

    /// <summary>
    /// BossBoard签单详情查询入参
    /// </summary>
    public class BossBoardSignBillDetailInput : BossBoardDetailBaseInput
    {
        /// <summary>
        /// 部门CODE
        /// </summary>
        public string DeptCode { get; set; }
        /// <summary>
        /// 查询日期类型：1、年 2、月 3、日
        /// </summary>
        public int DateType { get; set; }
        /// <summary>
        /// 日期（和查询日期类型配合使用）
        /// 当DateType为1时，年字符串202002
        /// 当DateType为2时，日期字符串24
        /// 当DateType为3时，不需要传Date
        /// </summary>
        public string Date { get; set; }
    }

    /// <summary>
    /// BossBoard活动详情查询入参
    /// </summary>
    public class BossBoardActiveDetailInput : BossBoardDetailBaseInput
    {
        /// <summary>
        /// 开始日期（必须是日期字符串格式）
        /// </summary>
        public DateTime BeginDate { get; set; }
        /// <summary>
        /// 结束日期（必须是日期字符串格式）
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// 活动ID
        /// </summary>
        public long ActiveId { get; set; }
    }
}
