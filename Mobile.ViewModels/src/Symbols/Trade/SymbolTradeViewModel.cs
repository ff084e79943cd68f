/*
 * Trade view model for one symbol. It owns a regular-trade view model and a quick-trade view model
 * and exposes whether quick trade is shown. IsQuickTradeEnabled is a calculated field, true when
 * the quick trade service reports it enabled or the tutorial availability source is true. Events
 * from both sources trigger a refresh. Activate and Deactivate are forwarded only to the
 * quick-trade child. Dispose unsubscribes from both sources, then disposes both children.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.Domain.Context;
    using Mobile.Domain.Tutorial;
    using Mobile.ViewModels.Base;
    using Mobile.ViewModels.Instrumentation.Threading;
    using Mobile.ViewModels.Services.QuickTrade;
    using Mobile.ViewModels.Symbols.Trade.QuickTrade;
    using Mobile.ViewModels.Symbols.Trade.RegularTrade;

    [Export(typeof(ISymbolTradeViewModel), InstanceKind.Shared)]
    public sealed class SymbolTradeViewModel : ViewModel, ISymbolTradeViewModel
    {
        /// <summary>
        /// Holds the cached result of the rule below. It is tied to this view model and the
        /// IsQuickTradeEnabled name, so refreshing it can notify bindings of that property.
        /// </summary>
        private readonly ICalculatedField<bool> _isQuickTradeEnabled;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        public SymbolTradeViewModel(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            string methodName,
            IFactory<ISymbolContext, ISymbolRegularTradeViewModel> symbolRegularTradeViewModelFactory,
            ISymbolQuickTradeViewModelFactory symbolQuickTradeViewModelFactory,
            IQuickTradeService quickTradeService,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _quickTradeService = quickTradeService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;

            // Example: quick trade is off in the service, but the tutorial source is true, so the
            // value is true. It is false only when both are false.
            _isQuickTradeEnabled = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsQuickTradeEnabled),
                () => _quickTradeService.IsQuickTradeEnabled || tutorialAvailabilityValueSource.Value);

            RegularTradeViewModel = symbolRegularTradeViewModelFactory.Create(symbolContext);
            QuickTradeViewModel = symbolQuickTradeViewModelFactory.Create(symbolContext, sizeContext, methodName);
            // Without these subscriptions the cached value would stay at its first result. Dispose
            // removes both handlers.
            _quickTradeService.IsQuickTradeModeEnabledChanged += UpdateIsQuickTradeEnabled;
            tutorialAvailabilityValueSource.Invalidated += UpdateIsQuickTradeEnabled;
        }

        public bool IsQuickTradeEnabled => _isQuickTradeEnabled.Value;

        public ISymbolRegularTradeViewModel RegularTradeViewModel { get; }

        public ISymbolQuickTradeViewModel QuickTradeViewModel { get; }

        /// <summary>
        /// The regular-trade view model is created in the constructor and is not activated or
        /// deactivated here.
        /// </summary>
        public void Activate()
        {
            QuickTradeViewModel.Activate();
        }

        public void Deactivate()
        {
            QuickTradeViewModel.Deactivate();
        }

        private void UpdateIsQuickTradeEnabled()
        {
            // Asks the calculated field to re-evaluate its lambda rather than computing the value
            // in this method.
            _isQuickTradeEnabled.Refresh();
        }

        public void Dispose()
        {
            // Handlers are removed first, so events raised by the sources no longer reach this
            // instance while its children are being disposed.
            _quickTradeService.IsQuickTradeModeEnabledChanged -= UpdateIsQuickTradeEnabled;
            _tutorialAvailabilityValueSource.Invalidated -= UpdateIsQuickTradeEnabled;
            RegularTradeViewModel.Dispose();
            QuickTradeViewModel.Dispose();
        }
    }
}
