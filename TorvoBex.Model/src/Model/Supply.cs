/*
 * Supplier entity with a code, name, contact details, bank account and organization code, keyed by
 * SupplyId. It inherits change notification and row state from EntityBase.
 */
using System;

namespace TorvoBex.Model
{
    /// <summary>
    /// 供应商
    /// </summary>
    [Serializable]
    public class Supply : EntityBase
    {
        public long SupplyId { get; set; }

        public string SupplyCode { get; set; }

        public string SupplyName { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }

        public string LinkPerson { get; set; }

        public string BankAccount { get; set; }

        public string OrgCode { get; set; }
    }
}
