/*
 * Asynchronously handles a deep link at startup, and can be cancelled through the public token.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.DeepLinks
{
	public interface IStartupDeeplinkAccountHandler
	{
		Task HandleAsync(string link, IPublicCancellationToken cancellationToken);
	}
}
