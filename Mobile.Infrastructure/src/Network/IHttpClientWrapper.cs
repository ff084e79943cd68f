/*
 * Holds a timeout, given as a TimeSpan despite the parameter name, and sends requests by URL.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Network
{
    public interface IHttpClientWrapper
    {
        void SetTimeout(TimeSpan seconds);
        Task<HttpResponseMessage> SendAsync(string url);
    }
}
