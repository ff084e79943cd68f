/*
 * Uploads by HTTP POST, either from upload parameters or from a URL, content type and stream, and
 * returns a string.
 */
using System.IO;
using Mobile.Infrastructure.Api.UploadingParameters;

namespace Mobile.Infrastructure.Http
{
	public interface IHttpPostRequestService
	{
		string Upload(IUploadParameters uploadParameters);

		string Upload(string url, string contentType, Stream content);
	}
}
