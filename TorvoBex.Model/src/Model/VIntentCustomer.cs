/*
 * Read model for an intent customer with contact, address, designer and customer manager details.
 * Unlike the entities, it does not derive from EntityBase, so it has no row state or change
 * notification.
 */
using System;

namespace TorvoBex.Model
{
    /// <summary>
    /// 意向客户视图
    /// </summary>
    [Serializable]
    public class VIntentCustomer
    {
        public long IntentCustomerId { get; set; }

        public string CustomerNo { get; set; }

        public string CustomerName { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// 装修地址
        /// </summary>
        public string DecorationFullAddress { get; set; }

        public string Designer { get; set; }

        public string CustomerManager { get; set; }

        public string OrgCode { get; set; }
    }
}
