/*
 * Base for handlers that react to culture changes. It registers itself as a listener on
 * construction, removes itself in Dispose, and leaves the reaction to subclasses.
 */
using Mobile.Domain.Localization;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Localization
{
	public abstract class LanguageSwitchBaseHandler : ILanguageSwitchHandler, System.IDisposable, ICurrentCultureChangedListener
	{
		private readonly ICurrentCultureService _currentCultureService;
		private readonly ITopViewModelService _topViewModelService;

		protected LanguageSwitchBaseHandler(ICurrentCultureService currentCultureService, ITopViewModelService topViewModelService)
		{
			_currentCultureService = currentCultureService;
			_topViewModelService = topViewModelService;
			_currentCultureService.CurrentCultureChangedEvent.AddListener(this);
		}

		protected bool ShouldRestartApplication
		{
			get
			{
				// A restart is needed unless the top navigatable view model is an authentication
				// one; when no top view model type is known, the answer is also true.
				if (_topViewModelService.TypeOfNavigatableViewModel != null)
				{
					return !typeof(IAuthenticationViewModelBase).IsAssignableFrom(_topViewModelService.TypeOfNavigatableViewModel);
				}
				return true;
			}
		}

		public abstract void OnCurrentCultureChanged();

		public void Dispose()
		{
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
		}
	}
}
