/*
 * Both overloads end in the same call. The string overload wraps its text in a ShareTextRequest
 * with only Text set, and the request overload passes the request unchanged to Share.RequestAsync.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    /// <summary>
    /// Opens the platform share sheet through Xamarin.Essentials.
    /// </summary>
    [Export(InstanceKind.SingleInstancePerApplication, new[] {typeof(IShareService)})]
    public class ShareService : IShareService
    {
        // Returns the Xamarin.Essentials task as is, so awaiting it waits on the share request
        // itself.
        public Task RequestAsync(string text)
        {
            return RequestAsync(new ShareTextRequest
            {
                Text = text
            });
        }

        public Task RequestAsync(ShareTextRequest request)
        {
            return Xamarin.Essentials.Share.RequestAsync(request);
        }
    }
}
