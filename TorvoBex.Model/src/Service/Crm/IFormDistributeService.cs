/*
 * Service contract that lists the post and user assignments for an intent customer.
 */
using System.Collections.Generic;
using TorvoBex.Model.DTO;

namespace TorvoBex.Service.Crm
{
    public interface IFormDistributeService
    {
        List<FormDistributeDTO> GetDistributeUsers(long intentCustomerId);
    }
}
