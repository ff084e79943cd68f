/*
 * Readiness-reporting service that tells whether demo creation is allowed and whether the
 * create-account tab leads to a web page, and shows that page asynchronously.
 */
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.CreateAccount.Demo
{
	public interface IOpenDemoAccountPageService : IReadyStatusProviderExtended
	{
		bool IsDemoAccountCreationAllowed { get; }
		bool CreateAccountTabOpensWebPage { get; }

		// Should open the default browser app
		Task ShowOpenDemoAccountPage();
	}
}
