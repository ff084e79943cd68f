/*
 * Writes one file field of a multipart/form-data body: a header block naming the field and the
 * file, then the raw bytes. The caller writes the boundary lines around it.
 */
using System;
using System.IO;
using System.Text;
using Mobile.Infrastructure.Api.UploadingParameters;

namespace Mobile.Infrastructure.Http
{
    public class FileParameter : IUploadParameter
    {
        private readonly ArraySegment<byte> _data;
        private readonly Encoding _encoding;
        private readonly string _fileName;
        private readonly string _key;

        public FileParameter(string key, string fileName, ArraySegment<byte> data, Encoding encoding)
        {
            _key = key;
            _fileName = fileName;
            _data = data;
            _encoding = encoding;
        }

        public void Write(Stream stream)
        {
            // The Content-Type is always declared as a zip archive, whatever the data is. The
            // blank line after the headers separates them from the bytes.
            var contentInfo = "Content-Disposition: form-data; name=\"" + _key + "\"; " +
                              "filename=\"" + _fileName + "\"\r\n" +
                              "Content-Type: application/x-zip-compressed\r\n\r\n";

            var contentInfoBytes = _encoding.GetBytes(contentInfo);
            stream.Write(contentInfoBytes, 0, contentInfoBytes.Length);

            // The data bytes follow the headers directly, with no encoding applied.
            stream.Write(_data);
        }
    }
}
