/*
 * Writes one plain-text field of a multipart/form-data body: a Content-Disposition header with the
 * field name, a blank line, then the value, all in the given encoding. The caller writes the
 * boundaries around it.
 */
using System.IO;
using System.Text;
using Mobile.Infrastructure.Api.UploadingParameters;

namespace Mobile.Infrastructure.Http
{
    public class KeyValueParameter : IUploadParameter
    {
        private readonly Encoding _encoding;
        private readonly string _key;
        private readonly string _value;

        public KeyValueParameter(string key, string value, Encoding encoding)
        {
            _key = key;
            _value = value;
            _encoding = encoding;
        }

        public void Write(Stream stream)
        {
            // No Content-Type header is written. For example, key "id" with value "7" gives
            // Content-Disposition: form-data; name="id"; followed by two CRLFs and then 7.
            var contentInfo = "Content-Disposition: form-data; name=\"" + _key + "\";" + "\r\n\r\n" + _value;

            var contentInfoBytes = _encoding.GetBytes(contentInfo);
            stream.Write(contentInfoBytes, 0, contentInfoBytes.Length);
        }
    }
}
