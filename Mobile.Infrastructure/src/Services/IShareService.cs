/*
 * Starts sharing either plain text or a full Xamarin.Essentials ShareTextRequest.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    public interface IShareService
    {
        Task RequestAsync(string text);
        Task RequestAsync(ShareTextRequest request);
    }
}
