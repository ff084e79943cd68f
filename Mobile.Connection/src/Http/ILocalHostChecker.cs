/*
 * Answers, synchronously or asynchronously, whether a URL string points to the local host.
 */
using System.Threading.Tasks;

namespace Mobile.Connection.Http
{
    public interface ILocalHostChecker
    {
        Task<bool> IsLocalHostAsync(string url);

        bool IsLocalHost(string url);
    }
}
