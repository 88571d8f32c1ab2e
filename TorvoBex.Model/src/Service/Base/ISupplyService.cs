/*
 * Service contract that loads one supplier by its id.
 */
using TorvoBex.Model;

namespace TorvoBex.Service.Base
{
    public interface ISupplyService
    {
        Supply GetEntityByKey(long supplyId);
    }
}
