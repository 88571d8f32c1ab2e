/*
 * Sales customer entity with a name, phone, address and organization code, keyed by
 * SaleCustomerId.
 */
using System;

namespace TorvoBex.Model
{
    /// <summary>
    /// 销售客户
    /// </summary>
    [Serializable]
    public class SaleCustomer : EntityBase
    {
        public long SaleCustomerId { get; set; }

        public string SaleCustomerName { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public string OrgCode { get; set; }
    }
}
