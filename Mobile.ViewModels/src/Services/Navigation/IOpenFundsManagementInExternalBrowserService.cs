/*
 * Tries to open funds management for an AppKind in an external browser; the bool tells whether it
 * did.
 */
using Mobile.Domain.Services.App;
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IOpenFundsManagementInExternalBrowserService
	{
		Task<bool> TryOpenFundsManagementInExternalBrowser(AppKind appKind, object parameters, IPublicCancellationToken publicCancellationToken);
	}
}
