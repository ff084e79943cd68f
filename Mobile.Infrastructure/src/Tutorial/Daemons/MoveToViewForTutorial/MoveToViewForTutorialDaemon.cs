/*
 * Keeps the visible screen in step with the tutorial. Whenever the tutorial step, the top view
 * model type or the current tab changes, it checks whether the screen the step expects is shown.
 * If not, it first tries a tab switch through IChangeTabForTutorialService; failing that, it
 * replaces the back stack to reach that screen. _transferTo marks a navigation in flight: while it
 * is set, further events do nothing until the target screen or tab appears or the step changes.
 * Dispose removes the three subscriptions made in the constructor and disposes the eager step
 * source.
 */
using System;
using Mobile.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface IMoveToViewForTutorialDaemon {}

    [Export(typeof(IMoveToViewForTutorialDaemon))]
    [InstancePerContainer]
    public class MoveToViewForTutorialDaemon : IMoveToViewForTutorialDaemon, IDisposable
    {
        private readonly IChangeTabForTutorialService _changeTabForTutorialService;
        private readonly INavigationService _navigationService;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;
        private readonly ITutorialStateParametersProvider _tutorialStateParametersProvider;
        private readonly IViewModelParametersForTutorialProvider _viewModelParametersForTutorialProvider;
        /// <summary>
        /// Target of the last back-stack navigation; null means none is pending. It is set only in
        /// SetBackStackForTutorial and cleared when the target is reached or the step changes.
        /// </summary>
        private ITopViewModelAndCurrentTabViewModel _transferTo;

        public MoveToViewForTutorialDaemon(
            ITopViewModelService topViewModelService,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            INavigationService navigationService,
            IViewModelParametersForTutorialProvider viewModelParametersForTutorialProvider,
            IChangeTabForTutorialService changeTabForTutorialService,
            ITutorialStateParametersProvider tutorialStateParametersProvider)
        {
            _topViewModelService = topViewModelService;
            // The eager wrapper created here supplies the synchronous Value read in MoveIfNeeded
            // and is disposed in Dispose.
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager();
            _navigationService = navigationService;
            _viewModelParametersForTutorialProvider = viewModelParametersForTutorialProvider;
            _changeTabForTutorialService = changeTabForTutorialService;
            _tutorialStateParametersProvider = tutorialStateParametersProvider;

            // These events are the only entry points, since the constructor itself never calls
            // MoveIfNeeded.
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
            _topViewModelService.TypeOfNavigatableViewModelChanged += OnTypeOfNavigatableViewModelChanged;
            _topViewModelService.MainThreadCurrentTabViewModelChanged += OnMainThreadCurrentTabViewModelChanged;
        }

        private void OnMainThreadCurrentTabViewModelChanged()
        {
            // A target with a tab counts as reached when the current tab's exact runtime type
            // equals the expected tab type. A subclass does not count.
            if (_transferTo?.CurrentTabViewModelType != null)
            {
                if (_topViewModelService.MainThreadCurrentTabViewModel?.GetType()
                    == _transferTo.CurrentTabViewModelType)
                {
                    _transferTo = null;
                }
            }

            MoveIfNeeded();
        }

        private void OnTypeOfNavigatableViewModelChanged()
        {
            if (_transferTo != null)
            {
                // A target without a tab is judged by the exact top type alone. Targets with a tab
                // are left to the tab handler.
                if (_transferTo.CurrentTabViewModelType == null)
                {
                    if (_topViewModelService.TypeOfNavigatableViewModel == _transferTo.TopViewModelType)
                    {
                        _transferTo = null;
                    }
                }
            }

            MoveIfNeeded();
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            // A new step makes any pending target stale, so it is dropped before re-evaluating.
            _transferTo = null;
            MoveIfNeeded();
        }

        /// <summary>
        /// async void, started from the event handlers with no caller awaiting it.
        /// </summary>
        private async void MoveIfNeeded()
        {
            var step = _tutorialCurrentStepValueSource.Value?.TutorialStep;
            // While a navigation is pending, the events it raises cannot start a second one.
            if (_transferTo != null)
            {
                return;
            }

            if (step is null || _topViewModelService.TypeOfNavigatableViewModel is null)
            {
                return;
            }

            // No tutorial navigation happens while an authentication screen or a dialog is on top.
            if (_topViewModelService.NavigatableViewModel is IAuthenticationViewModelBase)
            {
                return;
            }

            if (_topViewModelService.ViewModelTypeIs<IDialogViewModel>())
            {
                return;
            }

            // Steps missing from the TutorialStateParametersProvider table give null, and the
            // daemon does nothing for them.
            var tutorialStateParameters = _tutorialStateParametersProvider.Get(step.Value);
            if (tutorialStateParameters == null)
            {
                return;
            }

            if (IsScreenShown(tutorialStateParameters.Current))
            {
                return;
            }

            // For example, at FinishedWatchlistTutorial the user may already have opened the
            // symbol overview main tab. The daemon then does not pull them back to the trade app.
            if (tutorialStateParameters.ExpectedNext != null
                && IsScreenShown(tutorialStateParameters.ExpectedNext))
            {
                return;
            }

            // A back-stack rebuild happens only when no tab switch on the open screen was
            // possible.
            if (await _changeTabForTutorialService.ChangeTabIfNeeded(tutorialStateParameters.Current))
            {
                return;
            }

            SetBackStackForTutorial(tutorialStateParameters.Current);
        }

        /// <summary>
        /// Parameters come from IViewModelParametersForTutorialProvider, and the new back stack is
        /// built by the trade app factory from the target's top type and those parameters.
        /// </summary>
        private async void SetBackStackForTutorial(
            ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel)
        {
            var parameters = 
                await _viewModelParametersForTutorialProvider.Get(topViewModelAndCurrentTabViewModel);

            var topViewModelType = topViewModelAndCurrentTabViewModel.TopViewModelType;
            _logger.Info($"Navigate to {topViewModelType} for tutorial. Parameters: {parameters}");

            // Recorded before SetBackStack, so change events raised during the navigation find the
            // target already pending.
            _transferTo = topViewModelAndCurrentTabViewModel;
            _navigationService.SetBackStack(
                BackStackConfigurationFactory.TradeApp.Create(topViewModelType, parameters));
        }

        /// <summary>
        /// True when the top type matches exactly and either no tab is expected, no tab is current,
        /// or the current tab's exact type matches. Example: expecting the positions tab while the
        /// overview shows its main tab gives false.
        /// </summary>
        private bool IsScreenShown(
            ITopViewModelAndCurrentTabViewModel expectedTopViewModelAndCurrentTabViewModel)
        {
            var expectedTopViewModelType = expectedTopViewModelAndCurrentTabViewModel.TopViewModelType;
            var expectedCurrentTabViewModelType = expectedTopViewModelAndCurrentTabViewModel.CurrentTabViewModelType;
            
            var currentTabViewModelType =
                _topViewModelService?.MainThreadCurrentTabViewModel?.GetType();

            if (_topViewModelService.TypeOfNavigatableViewModel != expectedTopViewModelType)
            {
                return false;
            }

            if (expectedCurrentTabViewModelType != null && currentTabViewModelType != null)
            {
                if (currentTabViewModelType != expectedCurrentTabViewModelType)
                {
                    return false;
                }
            }

            return true;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(
            "MoveToViewForTutorialDaemon");

        /// <summary>
        /// Unsubscribes all three handlers before disposing the eager source created in the
        /// constructor.
        /// </summary>
        public void Dispose()
        {
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _topViewModelService.TypeOfNavigatableViewModelChanged -= OnTypeOfNavigatableViewModelChanged;
            _topViewModelService.MainThreadCurrentTabViewModelChanged -= OnMainThreadCurrentTabViewModelChanged;
            _tutorialCurrentStepValueSource.Dispose();
        }
    }
}
