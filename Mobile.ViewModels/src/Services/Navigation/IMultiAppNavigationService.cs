/*
 * Navigates to the app of a given AppKind with untyped parameters, asynchronously and with
 * cancellation.
 */
using Mobile.Domain.Services.App;
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IMultiAppNavigationService
	{
		Task NavigateTo(AppKind appKind, object parameters, IPublicCancellationToken publicCancellationToken);
	}
}
