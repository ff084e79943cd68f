/*
 * Asynchronous logout, with IsAllowed to check beforehand.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Application
{
    public interface ILogoutService
    {
        bool IsAllowed { get; }

        Task LogoutAsync();
    }
}
