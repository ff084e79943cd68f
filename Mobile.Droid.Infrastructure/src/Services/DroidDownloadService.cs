using System.Net.Http;
using System.Threading.Tasks;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure.Services
{
  /// <summary>Downloads through the platform HTTP client; a body is read whole into memory.</summary>
  public class DroidDownloadService : DownloadService
  {
    public DroidDownloadService(IHttpClientFactory httpClientFactory) : base(httpClientFactory)
    {
    }

    protected override Task<byte[]> GetBytes(HttpResponseMessage response)
    {
      return response.Content.ReadAsByteArrayAsync();
    }
  }
}
