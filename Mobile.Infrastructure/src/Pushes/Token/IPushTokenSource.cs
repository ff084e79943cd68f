/*
 * Fetches the current push token as a string, asynchronously.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Pushes.Token
{
    public interface IPushTokenSource
    {
        Task<string> GetTokenAsync();
    }
}
