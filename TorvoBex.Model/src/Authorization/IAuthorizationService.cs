namespace TorvoBex.Authorization
{
    /// <summary>
    /// 授权服务: ServiceFactory 将此接口路由到 AuthorizationServerAddress
    /// </summary>
    public interface IAuthorizationService
    {
    }
}
