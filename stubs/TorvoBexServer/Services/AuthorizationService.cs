// Stand-in for the TorvoBex authorisation server: the contract has no members that the client calls.
using TorvoBex.Authorization;

namespace TorvoBexServer.Services
{
    public class AuthorizationService : IAuthorizationService
    {
    }
}
