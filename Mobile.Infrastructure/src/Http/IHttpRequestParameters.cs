/*
 * Exposes a text encoding together with a boundary, given as both a string and bytes.
 */
using System.Text;

namespace Mobile.Infrastructure.Http
{
	public interface IHttpRequestParameters
	{
		Encoding Encoding { get; }

		string Boundary { get; }

		byte[] BoundaryBytes { get; }
	}
}
