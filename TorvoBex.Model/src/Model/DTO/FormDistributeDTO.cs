/*
 * Transfer record that pairs an intent customer with a post and the user assigned to it, with an
 * optional distribution date.
 */
using System;

namespace TorvoBex.Model.DTO
{
    /// <summary>
    /// 客户下单(派单)明细: 岗位与人员
    /// </summary>
    public class FormDistributeDTO
    {
        public long IntentCustomerId { get; set; }

        public string PostCode { get; set; }

        public string PostName { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public DateTime? DistributeDate { get; set; }
    }
}
