/*
 * Keeps the list of warnings shown before copying starts in step with the start-copy validator.
 * The list is rebuilt from scratch on construction, on each validator Updated event and on each
 * culture change, so warning text is regenerated in the new language. When copying is allowed, the
 * list holds one view model per violated rule whose result is Warning, followed by two fixed
 * warnings. When copying is not allowed, the list stays empty. Dispose unhooks both subscriptions
 * before disposing the items and the UI-thread wrapper.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    [Export(InstanceKind.MultiInstance, @"Copy", typeof(IStartCopyingWarningsViewModel))]
    public class StartCopyingWarningsViewModel : ViewModel, IStartCopyingWarningsViewModel, Mobile.Domain.Localization.ICurrentCultureChangedListener
    {
        private readonly ICanStartCopyValidator _canStartCopyValidator;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IWarningViewModelFactory _warningViewModelFactory;
        private readonly ObservableCollection<IWarningViewModel> _warningViewModels = new ObservableCollection<IWarningViewModel>();

        public StartCopyingWarningsViewModel(
            ICanStartCopyValidator canStartCopyValidator,
            ISelectedAccountProvider selectedAccountProvider,
            IWarningViewModelFactory warningViewModelFactory,
            ICurrentCultureService currentCultureService)
        {
            _canStartCopyValidator = canStartCopyValidator;
            _selectedAccountProvider = selectedAccountProvider;
            _warningViewModelFactory = warningViewModelFactory;
            _currentCultureService = currentCultureService;

            // Bindings see the UI-thread wrapper, and the inner collection is changed only through
            // this class.
            WarningViewModels = _warningViewModels.AsUIThreadCollection();

            // Fills the list once before subscribing, so it is populated even if the validator
            // never raises Updated.
            UpdateWarningViewModelsList();
            _canStartCopyValidator.Updated += UpdateWarningViewModelsList;
            currentCultureService.CurrentCultureChangedEvent.AddListener(this);
        }

        public void OnCurrentCultureChanged()
        {
            UpdateWarningViewModelsList();
        }

        public IUIThreadCollection<IWarningViewModel> WarningViewModels { get; }

        private void UpdateWarningViewModelsList()
        {
            // Old items are disposed before they are dropped, because each rebuild creates new
            // instances instead of reusing them.
            DisposeAndClearViewModels();

            if (_canStartCopyValidator.CanStartCopy)
            {
                var warningReports = _canStartCopyValidator.ViolatedRules.Where(r => r.Result == RuleResult.Warning);
                _warningViewModels.AddRange(warningReports.Select(r => _warningViewModelFactory.CreateWarningViewModel(r.RuleKind)));
                // These two are appended after the rule-based warnings whenever copying is
                // allowed, even when no rule produced a warning.
                _warningViewModels.Add(_warningViewModelFactory.CreatePositionsWillImmediatelyOpenWarningViewModel());
                _warningViewModels.Add(_warningViewModelFactory.CreateEquityStopLossWillBeAppliedWarning(_selectedAccountProvider));
            }
        }

        private void DisposeAndClearViewModels()
        {
            _warningViewModels.DisposeAllDisposable();
            _warningViewModels.Clear();
        }

        public void Dispose()
        {
            _canStartCopyValidator.Updated -= UpdateWarningViewModelsList;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            DisposeAndClearViewModels();
            WarningViewModels.Dispose();
        }
    }
}
