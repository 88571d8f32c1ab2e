/*
 * Wraps a server-side transaction. The constructor starts it and stores its ID in the per-thread
 * ScopeID, Complete commits it, and Dispose rolls it back unless Complete ran first. This makes
 * the class meant for a using block on a single thread.
 */
using System;
using TorvoBex.Service.Sys;

namespace TorvoBex.Framework.Utility
{
    /// <summary>
    /// WCF事务类(调用服务器端事务)
    /// </summary>
    public class WCFClientTransaction : IDisposable
    {
        [ThreadStatic]
        public static string ScopeID = "";
        
        private bool isComplete;
        private bool isDisposed;

        public WCFClientTransaction()
        {
            ScopeID = ServiceFactory.Invoke<ITransactionService, string>(f => f.BeginTrans());          
        }

        public void Complete()
        {
            ServiceFactory.Invoke<ITransactionService>(f => f.Commit(ScopeID));
            isComplete = true;
            ScopeID = "";
        }
        public void Dispose()
        {
            if (!isDisposed && !isComplete)
            {
                ServiceFactory.Invoke<ITransactionService>(f => f.Rollback(ScopeID));
                ScopeID = "";
            }
            isDisposed = true;
        }
    }
}
