/*
 * Pushes the What's New screen when navigation settles, but only while the persisted IsShown flag
 * is false, and marks itself ready afterwards. TryShow runs from the constructor and from three
 * events: create-account readiness, startup navigation and the end of each navigation. It checks a
 * chain of gates in order. If all of them pass, it stores IsShown, sets _didShow and pushes the
 * screen.
 */
using System;
using Core.Container.Attributes;
using static Core.Tools.Extensions.ActionExtensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Managers;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.WhatsNew;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Services.WhatsNew
{
	[Export(InstanceKind.PerThread, typeof(IWhatsNewService))]
	public sealed class WhatsNewService : ReadyStatusProviderBase, IWhatsNewService, IDisposable
	{
		private readonly IApplicationStartupHandler _applicationStartupHandler;
		private readonly IBackStackInformationService _backStackInformationService;
		private readonly INavigationService _navigationService;
		private readonly IPersistenceService _persistenceService;
		private readonly IShowCreateAccountPageIfNoTradingAccountsService _showCreateAccountPageIfNoTradingAccountsService;
		private readonly ITopViewModelService _topViewModelService;
		private readonly WhatsNewMemento _whatsNewMemento;

		/// <summary>
		/// Set only in this instance after the push. Unlike the persisted IsShown, it lets the
		/// return from the screen mark the service ready.
		/// </summary>
		private bool _didShow;

		public WhatsNewService(IBackStackInformationService backStackInformationService, IApplicationStartupHandler applicationStartupHandler, INavigationService navigationService, IShowCreateAccountPageIfNoTradingAccountsService showCreateAccountPageIfNoTradingAccountsService, ITopViewModelService topViewModelService, WhatsNewMemento whatsNewMemento, IPersistenceService persistenceService)
			: base(ThreadKind.MainThread)
		{
			_navigationService = navigationService;
			_showCreateAccountPageIfNoTradingAccountsService = showCreateAccountPageIfNoTradingAccountsService;
			_topViewModelService = topViewModelService;
			_whatsNewMemento = whatsNewMemento;
			_persistenceService = persistenceService;
			_applicationStartupHandler = applicationStartupHandler;
			_backStackInformationService = backStackInformationService;

			// Each of these events runs TryShow again; Dispose removes the same handlers.
			_showCreateAccountPageIfNoTradingAccountsService.IsReadyChanged += TryShow;
			_applicationStartupHandler.NavigatesEverywhereExceptLoginScreen += TryShow;
			_navigationService.NavigationEnded += TryShow;

			TryShow();
		}

		public bool IsScreenShown => _whatsNewMemento.IsShown;

		private void TryShow()
		{
			// Do not show after open from push notification.
			if (_backStackInformationService.ContainsAnyAssignableType(new[] { typeof(IWhatsNewViewModel) }))
			{
				// While the screen is in the back stack every trigger stops here, so readiness
				// waits until the screen has left it.
				return;
			}

			// As navigation started and ViewModel exists, We have started to navigate to WhatsNew. Do not understand next steps require already showed first screen.
			if (_didShow)
			{
				IsReady = true;
				return;
			}

			// Waits until the create-account service is ready; its IsReadyChanged event retries.
			if (!_showCreateAccountPageIfNoTradingAccountsService.IsReady)
			{
				return;
			}

			// No navigatable view model is on top yet; a later NavigationEnded retries.
			if (_topViewModelService.TypeOfNavigatableViewModel == null)
			{
				return;
			}

			// Already shown in an earlier run, so the service is ready at once without navigating.
			if (_whatsNewMemento.IsShown)
			{
				IsReady = true;
				return;
			}

			// Strange common logic for do not show in Authentication...
			if (_backStackInformationService.ContainsAnyAssignableType(new[] { typeof(IAuthenticationViewModelBase) })
				|| _backStackInformationService.ContainsAnyAssignableType(new[] { typeof(IBrowserViewModel) }))
			{
				return;
			}

			// IsShown and _didShow are set before Push so a trigger during the navigation cannot
			// push twice. The save is started but not awaited.
			_whatsNewMemento.IsShown = true;
			_persistenceService.SaveAsync();
			_didShow = true;
			_navigationService.Push(typeof(IWhatsNewViewModel));
		}

		public void Dispose()
		{
			_showCreateAccountPageIfNoTradingAccountsService.IsReadyChanged -= TryShow;
			_applicationStartupHandler.NavigatesEverywhereExceptLoginScreen -= TryShow;
			_navigationService.NavigationEnded -= TryShow;
		}
	}
}
