/*
 * Builds the back-stack configuration for a given AppKind and app view model parameter,
 * asynchronously and with cancellation.
 */
using Mobile.Domain.Services.App;
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IMultiAppBackStackService
	{
		Task<IBackStackConfiguration> GetBackStack(AppKind appKind, object appViewModelParameter, IPublicCancellationToken publicCancellationToken);
	}
}
