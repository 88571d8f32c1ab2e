// Stand-in for the TorvoBex application server: transactions as snapshots of the data.
using TorvoBex.Service.Sys;

namespace TorvoBexServer.Services
{
    public class TransactionService : ITransactionService
    {
        public string BeginTrans()
        {
            CallContext.RequireSession();
            return Store.BeginSnapshot();
        }

        public void Commit(string scopeId)
        {
            Store.DropSnapshot(scopeId);
        }

        public void Rollback(string scopeId)
        {
            Store.RestoreSnapshot(scopeId);
        }
    }
}
