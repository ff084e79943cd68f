// Stand-in for the Android API: Xamarin.Android.Net.AndroidClientHandler, the HTTP handler over Android's network
// stack; here the .NET handler.
using System.Net.Http;

namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : HttpClientHandler
    {
    }
}
