/*
 * Supplies the UTF-8 encoding and the multipart boundary used by uploads. The boundary is built
 * once, on first use, from the current tick count in hex and is then reused. The boundary bytes
 * are derived from it lazily.
 */
using System;
using System.Text;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Http
{
    /// <summary>
    /// As a singleton, this instance gives every upload that uses it the same boundary.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IHttpRequestParameters))]
    public class HttpRequestParameters : IHttpRequestParameters
    {
        private static readonly Encoding _encoding = Encoding.UTF8;
        private string _boundary;
        private byte[] _boundaryBytes;

        public Encoding Encoding => _encoding;

        public string Boundary => _boundary ?? (_boundary = CreateBoundary());

        public byte[] BoundaryBytes => _boundaryBytes ?? (_boundaryBytes = GetBoundaryBytes());

        private static string CreateBoundary()
        {
            return "----------------------------" + DateTime.Now.Ticks.ToString("x");
        }

        private byte[] GetBoundaryBytes()
        {
            return _encoding.GetBytes("\r\n--" + Boundary + "\r\n");
        }
    }
}
