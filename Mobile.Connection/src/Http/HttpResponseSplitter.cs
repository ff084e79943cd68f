/*
 * Splits an HTTP response at its first blank line into the header block and the body; with no
 * blank line, the whole text is the header and the body is null.
 */
using Core.Container.Attributes;

namespace Mobile.Connection.Http
{
    [Export(typeof(IHttpResponseSplitter))]
    public class HttpResponseSplitter : IHttpResponseSplitter
    {
        public (string, string?) Split(string htmlResponse)
        {
            var split = htmlResponse.Split("\r\n\r\n", 2);
            if(split.Length != 2)
                return (split[0], null);
            return (split[0], split[1]);
        }
    }
}
