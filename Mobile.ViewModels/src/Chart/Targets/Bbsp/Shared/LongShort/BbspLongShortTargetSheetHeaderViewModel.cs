/*
 * Extends the shared BBSP header with a command that pushes a long/short details screen for the
 * same symbol and target context. The command can run only while the context holds a target. Each
 * target change re-checks this after the base handler has refreshed the title. Dispose first
 * removes the base subscription, then releases the command.
 */
using Core.Binding.Core;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort
{
    /// <summary>
    /// The shared header plus a command that opens the long-short details screen of the target.
    /// </summary>
    public class BbspLongShortTargetSheetHeaderViewModel : BbspTargetHeaderViewModel, IBbspLongShortTargetSheetHeaderViewModel
    {
        /// <summary>
        /// A separate copy of the symbol context, because the base class keeps its own copy
        /// private.
        /// </summary>
        private readonly ISymbolContext _symbolContext;
        private readonly IBbspTargetDetailsScreenViewModelFactory _detailsScreenViewModelFactory;
        private readonly INavigationService _navigationService;

        public BbspLongShortTargetSheetHeaderViewModel(ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext,
            IBbspTargetDetailsScreenViewModelFactory detailsScreenViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory)
            : base(symbolContext, targetContext)
        {
            _symbolContext = symbolContext;
            _detailsScreenViewModelFactory = detailsScreenViewModelFactory;
            _navigationService = navigationService;
            // The navigation command factory wraps ShowDetails. The can-execute check reads the
            // target on each query, so it needs the re-check that OnTargetChanged raises.
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails, () => TargetContext.Target != null);
        }

        public IMobileCommand ShowDetailsCommand { get; }

        private void ShowDetails()
        {
            // Each run builds a new details screen through the factory, from the same contexts
            // this header uses.
            _navigationService.Push(_detailsScreenViewModelFactory.CreateLongShort(_symbolContext, TargetContext));
        }

        protected override void OnTargetChanged()
        {
            base.OnTargetChanged();
            // Raised because the command's enabled state depends on whether a target is present.
            ShowDetailsCommand.RaiseCanExecuteChanged();
        }

        public override void Dispose()
        {
            base.Dispose();
            ShowDetailsCommand.Dispose();
        }
    }
}
