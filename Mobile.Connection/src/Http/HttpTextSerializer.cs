/*
 * Converts HTTP text to bytes and back with UTF-8, so text written and text read use the same
 * encoding.
 */
using Core.Container.Attributes;

namespace Mobile.Connection.Http
{
    [Export(typeof(IHttpTextSerializer))]
    public sealed class HttpTextSerializer : IHttpTextSerializer
    {
        public byte[] Serialize(string message)
        {
            return System.Text.Encoding.UTF8.GetBytes(message);
        }

        public string Deserialize(byte[] message)
        {
            return System.Text.Encoding.UTF8.GetString(message);
        }
    }
}
