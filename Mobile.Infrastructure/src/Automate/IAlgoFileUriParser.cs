/*
 * Parses an algo-file URI asynchronously into a navigation back-stack configuration, returned as a
 * tuple with a success flag.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Automate
{
	public interface IAlgoFileUriParser
	{
		Task<(bool isSuccessful, IBackStackConfiguration configuration)> TryParseAsync(
			string algoFileUri,
			IPublicCancellationToken cancellationToken);
	}
}
