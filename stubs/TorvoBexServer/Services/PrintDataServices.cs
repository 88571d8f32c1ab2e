// Stand-in for the TorvoBex application server: the records that report scripts look up (PrintUtility).
using System.Collections.Generic;
using System.Linq;
using TorvoBex.Model;
using TorvoBex.Model.DTO;
using TorvoBex.Service.Base;
using TorvoBex.Service.Crm;

namespace TorvoBexServer.Services
{
    public class IntentCustomerService : IIntentCustomerService
    {
        public VIntentCustomer GetByIntentCustomerId(long intentCustomerId)
        {
            CallContext.RequireSession();
            return Store.Data.IntentCustomers.Find(c => c.IntentCustomerId == intentCustomerId);
        }
    }

    public class FormDistributeService : IFormDistributeService
    {
        public List<FormDistributeDTO> GetDistributeUsers(long intentCustomerId)
        {
            CallContext.RequireSession();
            return Store.Data.FormDistributes.Where(d => d.IntentCustomerId == intentCustomerId).ToList();
        }
    }

    public class SupplyService : ISupplyService
    {
        public Supply GetEntityByKey(long supplyId)
        {
            CallContext.RequireSession();
            return Store.Data.Supplies.Find(s => s.SupplyId == supplyId);
        }
    }

    public class SaleCustomerService : ISaleCustomerService
    {
        public SaleCustomer GetEntityByKey(long saleCustomerId)
        {
            CallContext.RequireSession();
            return Store.Data.SaleCustomers.Find(s => s.SaleCustomerId == saleCustomerId);
        }
    }

    public class FormulaVariableService : IFormulaVariableService
    {
        /// <summary>
        /// 最具体的一条: 指定客户优先于不限客户, 指定专项优先于不限专项; 没有时为0
        /// </summary>
        public decimal GetFormulaVariableValue(string orgCode, string name, long intentCustomerId, string specialCode)
        {
            CallContext.RequireSession();
            var match = Store.Data.FormulaVariables
                .Where(v => v.OrgCode == orgCode && v.Name == name)
                .Where(v => v.IntentCustomerId == 0 || v.IntentCustomerId == intentCustomerId)
                .Where(v => string.IsNullOrEmpty(v.SpecialCode) || v.SpecialCode == specialCode)
                .OrderByDescending(v => (v.IntentCustomerId != 0 ? 2 : 0) + (string.IsNullOrEmpty(v.SpecialCode) ? 0 : 1))
                .FirstOrDefault();
            return match == null ? 0m : match.Value;
        }
    }
}
