/*
 * Service contract that loads one sales customer by its id.
 */
using TorvoBex.Model;

namespace TorvoBex.Service.Crm
{
    public interface ISaleCustomerService
    {
        SaleCustomer GetEntityByKey(long saleCustomerId);
    }
}
