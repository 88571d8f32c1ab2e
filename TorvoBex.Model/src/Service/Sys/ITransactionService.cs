namespace TorvoBex.Service.Sys
{
    /// <summary>
    /// 服务端事务
    /// </summary>
    public interface ITransactionService
    {
        /// <summary>
        /// 开始事务, 返回ScopeID
        /// </summary>
        string BeginTrans();

        /// <summary>
        /// Pass the scopeId returned by BeginTrans, and end each scope with Commit or Rollback.
        /// </summary>
        void Commit(string scopeId);

        void Rollback(string scopeId);
    }
}
