/*
 * Readiness-reporting live counterpart of the demo page service; unlike that service, showing the
 * page is synchronous and returns nothing to await.
 */
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.CreateAccount.Live
{
	public interface IOpenLiveAccountPageService : IReadyStatusProviderExtended
	{
		bool IsLiveAccountCreationAllowed { get; }
		bool CreateAccountTabOpensWebPage { get; }

		// Should open the default browser app
		void ShowOpenLiveAccountPage();
	}
}
