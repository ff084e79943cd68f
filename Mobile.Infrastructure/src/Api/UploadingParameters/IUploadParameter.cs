/*
 * Contract for a parameter that writes itself into a given stream.
 */
using System.IO;

namespace Mobile.Infrastructure.Api.UploadingParameters
{
    public interface IUploadParameter
    {
        void Write(Stream stream);
    }
}
