/*
 * Builds the startup back stack either asynchronously from a link or synchronously as the initial
 * default.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IStartupBackStackConfigurationFactory
	{
		Task<IBackStackConfiguration> CreateAsync(string link, IPublicCancellationToken cancellationToken);
		IBackStackConfiguration CreateInitialBackStack();
	}
}
