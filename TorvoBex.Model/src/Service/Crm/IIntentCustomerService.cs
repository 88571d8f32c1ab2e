/*
 * Service contract that loads the intent customer view by id.
 */
using TorvoBex.Model;

namespace TorvoBex.Service.Crm
{
    public interface IIntentCustomerService
    {
        VIntentCustomer GetByIntentCustomerId(long intentCustomerId);
    }
}
