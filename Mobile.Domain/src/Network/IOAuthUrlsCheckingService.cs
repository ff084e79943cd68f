/*
 * Returns a URL that works, checking the main one first and otherwise the alternatives.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Network
{
    public interface IOAuthUrlsCheckingService
    {
        Task<string> CheckMainUrlIsWorkingOrReturnAnyWorkingUrlFromUrlsArray(string mainUrl, string[] otherUrls);
    }
}
