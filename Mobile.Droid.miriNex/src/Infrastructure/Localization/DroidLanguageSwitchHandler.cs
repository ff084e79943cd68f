using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Localization;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Infrastructure.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
    /// <summary>
    /// A new language takes effect by starting the main activity anew, so every screen is built again with the
    /// new strings; the authentication screens, which offer the language choice themselves, stay as they are.
    /// </summary>
    public class DroidLanguageSwitchHandler : LanguageSwitchBaseHandler
    {
        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public DroidLanguageSwitchHandler(ICurrentCultureService currentCultureService,
            ITopViewModelService topViewModelService,
            IUIThreadMainActivityProvider mainActivityProvider,
            IUIThreadDispatcher uiThreadDispatcher)
            : base(currentCultureService, topViewModelService)
        {
            _mainActivityProvider = mainActivityProvider;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public override void OnCurrentCultureChanged()
        {
            if (!ShouldRestartApplication)
            {
                return;
            }

            _uiThreadDispatcher.TryExecuteSyncOrSchedule(() =>
            {
                var activity = _mainActivityProvider.MainActivity;
                if (activity == null)
                {
                    return;
                }

                // The main activity keeps one instance (singleTask), so it is recreated rather than started again.
                activity.Recreate();
            }, PublicCancellationToken.None);
        }
    }
}
