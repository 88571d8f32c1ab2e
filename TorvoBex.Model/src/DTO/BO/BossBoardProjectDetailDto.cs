using System.Collections.Generic;

namespace TorvoBex.DTO.BO
{
    /// <summary>
    /// 每日签单情况数据传输对象
    /// </summary>
    public class CompanySignBillInfoDto
    {
        /// <summary>
        /// 日期类型 1 年 2月 3日
        /// </summary>
        public int DateType { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 部门Code
        /// </summary>
        public string DeptCode { get; set; }
        /// <summary>
        /// 机构Code
        /// </summary>
        public string OrgCode { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        public string OrgName { get; set; }
        /// <summary>
        /// 目标金额
        /// </summary>
        public decimal TargetAmount { get; set; }
        /// <summary>
        /// 完成金额
        /// </summary>
        public decimal CompleteAmount { get; set; }
        /// <summary>
        /// 详情列表（按年的时候为12个月信息，按月的时候则为每天的信息）
        /// </summary>
        public IEnumerable<DateAmountDto> Details { get; set; }
    }

    /// <summary>
    /// 每日签单信息详情
    /// </summary>
    public class CompanySignBillInfoDetailDto
    {
        /// <summary>
        /// One contract line behind a sign-bill figure. Amount is decimal, like CompleteAmount and
        /// the DateAmountDto amounts, so summing lines keeps exact currency values with no binary
        /// floating-point rounding.
        /// </summary>
        public string ContractType { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public decimal Amount { get; set; }
    }


}
