/*
 * Base view model for the details panel of one protection. It shows the title, the protection
 * price, the pip distance from the entry price and the formatted profit. It also offers single-tap
 * and double-tap removal commands governed by quick-trade settings. Values are cached in
 * calculated fields: the protection Updated event refreshes all of them and re-queries the
 * commands, while price invalidation refreshes only the pips text. Dispose unsubscribes both
 * events and disposes the profit view model and the commands. Subclasses supply only the
 * confirmation message.
 */
using Mobile.Domain.Protection;
using Mobile.Domain.Trade.Calculations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.ValueSources.Threading;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.Trades
{
    public abstract class ProtectionDetailsViewModel : ViewModel, IProtectionDetailsViewModel
    {
        private readonly IDialogService _dialogService;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly ICalculatedField<string> _pipsWithTitle;
        private readonly IProtection _protection;
        private readonly ICalculatedField<decimal?> _protectionPriceField;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ICalculatedField<string> _titleField;
        /// <summary>
        /// Set while a single-tap removal is in progress, including while the confirmation dialog
        /// is awaited. Repeated taps in that window return at once. It is reset in finally, so a
        /// failing dialog or removal does not leave it stuck.
        /// </summary>
        private bool _removeProtectionCommandStarted;

        protected ProtectionDetailsViewModel(IProtection protection,
                                          IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
                                          IDialogService dialogService,
                                          IProtectionPriceValueSource protectionPriceValueSource,
                                          IPipsCalculationService pipsCalculationService,
                                          IPipsFormatService pipsFormatService,
                                          IQuickTradeService quickTradeService,
                                          IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _protection = protection;
            _protection.Updated += OnProtectionUpdated;
            _dialogService = dialogService;
            _protectionPriceValueSource = protectionPriceValueSource;
            _protectionPriceValueSource.Invalidated += ProtectionPriceValueSourceOnInvalidated;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
            _quickTradeService = quickTradeService;
            _titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => _protection.Title);
            // The lambda reads the constructor parameter, which is the same object stored in
            // _protectionPriceValueSource.
            _protectionPriceField = CalculatedFields.CreateCalculatedField(this, nameof(ProtectionPrice), () => (decimal?)protectionPriceValueSource.Value);
            _pipsWithTitle = CalculatedFields.CreateCalculatedField(this, nameof(PipsWithTitle), FormatPipsWithTitle);
            // Profit text uses the same protection and price source as the other fields, wrapped
            // for thread-safe binding. It is disposed in Dispose.
            FormattedProfitViewModel = ThreadSafeValueSourceViewModelExtensions.ToThreadSafeViewModel(formattedProtectionProfitValueSourceFactory.Create(_protection, protectionPriceValueSource));
            // Both commands share CanRemoveProtection. Their enabled state is re-queried in
            // OnProtectionUpdated, when IsRemovable may have changed.
            RemoveProtectionSingleTapCommand = asyncMobileRelayCommandFactory.Create(RemoveProtectionSingleTap, CanRemoveProtection);
            RemoveProtectionDoubleTapCommand = asyncMobileRelayCommandFactory.Create(RemoveProtectionDoubleTap, CanRemoveProtection);
        }

        private decimal? ProtectionPrice => _protectionPriceField.Value;

        public string Title => _titleField.Value;

        public string PipsWithTitle => _pipsWithTitle.Value;

        public IThreadSafeValueSourceViewModel<string> FormattedProfitViewModel { get; }

        public IAsyncMobileCommand RemoveProtectionSingleTapCommand { get; }

        public IAsyncMobileCommand RemoveProtectionDoubleTapCommand { get; }

        private bool CanRemoveProtection()
        {
            return _protection.IsRemovable;
        }

        /// <summary>
        /// Only the pips text is refreshed here. The cached ProtectionPrice field is refreshed only
        /// when the protection raises Updated.
        /// </summary>
        private void ProtectionPriceValueSourceOnInvalidated()
        {
            _pipsWithTitle.Refresh();
        }

        private async Task RemoveProtectionSingleTap()
        {
            if (_removeProtectionCommandStarted)
                return;
            _removeProtectionCommandStarted = true;
            try
            {
                if (await ShouldExecuteSingleTap())
                    _protection.RemoveProtection();
            }
            finally
            {
                _removeProtectionCommandStarted = false;
            }
        }

        /// <summary>
        /// Removes only when quick trade is enabled in DoubleTap mode. In every other case it is a
        /// no-op that returns a completed task.
        /// </summary>
        private Task RemoveProtectionDoubleTap()
        {
            if (_quickTradeService.IsQuickTradeEnabled && _quickTradeService.Mode == QuickTradeMode.DoubleTap)
                _protection.RemoveProtection();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Decision for a single tap. Quick trade off shows the confirmation. SingleTap removes at
        /// once. SingleTapWithConfirmation asks first. Any other mode, such as DoubleTap, returns
        /// false, so a single tap does nothing.
        /// </summary>
        private async Task<bool> ShouldExecuteSingleTap()
        {
            if (!_quickTradeService.IsQuickTradeEnabled)
                return await ShowConfirmation();
            return _quickTradeService.Mode switch
            {
                QuickTradeMode.SingleTap => true,
                QuickTradeMode.SingleTapWithConfirmation => await ShowConfirmation(),
                _ => false
            };
        }

        private async Task<bool> ShowConfirmation()
        {
            var dialogResult = await _dialogService.ShowDialogAsync(MobileStrings.Protection_RemoveProtectionConfirmationTitle,
                GetRemoveProtectionConfirmationMessage(),
                MobileStrings.Yes,
                MobileStrings.Cancel);
            // True only when the dialog succeeded with the positive (Yes) button. Cancel yields
            // false.
            return dialogResult.SucceededWith(DialogButton.Positive);
        }

        protected abstract string GetRemoveProtectionConfirmationMessage();

        /// <summary>
        /// Fields are refreshed before RaiseCanExecuteChanged, so command listeners see the updated
        /// values.
        /// </summary>
        private void OnProtectionUpdated()
        {
            _titleField.Refresh();
            _protectionPriceField.Refresh();
            _pipsWithTitle.Refresh();
            RemoveProtectionSingleTapCommand.RaiseCanExecuteChanged();
            RemoveProtectionDoubleTapCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reads the value source directly rather than the cached _protectionPriceField, so the
        /// pips reflect the latest price on invalidation. When no price exists, the result is null
        /// and PipsWithTitle is null.
        /// </summary>
        private string? FormatPipsWithTitle()
        {
            var protectionPrice = (decimal?)_protectionPriceValueSource.Value;
            if (protectionPrice is null)
                return null;
            // The distance is measured from the protection's entry price to its price using the
            // symbol's pip size. Formatting uses the symbol's digits info for precision.
            var pricePipsDistance =
                _pipsCalculationService.CalculateDistanceInPipsForProtection(_protection.EntryPrice, protectionPrice.Value, _protection.Symbol.DigitsInfo.PipSize);
            return _pipsFormatService.FormatPipsWithTitle(_protection.Symbol.DigitsInfo, pricePipsDistance);
        }

        /// <summary>
        /// Virtual so subclasses can release their own resources. An override that skips base
        /// leaves both event subscriptions attached.
        /// </summary>
        public virtual void Dispose()
        {
            _protection.Updated -= OnProtectionUpdated;
            _protectionPriceValueSource.Invalidated -= ProtectionPriceValueSourceOnInvalidated;
            FormattedProfitViewModel.Dispose();
            RemoveProtectionSingleTapCommand.Dispose();
            RemoveProtectionDoubleTapCommand.Dispose();
        }
    }
}
