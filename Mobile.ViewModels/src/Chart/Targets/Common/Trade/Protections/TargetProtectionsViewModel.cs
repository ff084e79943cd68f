/*
 * Builds the take-profit and stop-loss rows of a target trade from value sources that it creates
 * itself. Whenever a target is present, the trade side is copied from the trading data provider
 * into the trade side context. A target change re-raises both protection groups, while each value
 * source's invalidation re-raises only its own group. The guaranteed-stop toggle chooses which
 * stop source feeds StopLossOrGsl and passes the choice on to the guaranteed-stop state source.
 * The instance owns its sources, state view model and commands; Dispose unsubscribes first and
 * then releases them.
 */
using Core.Binding.Core;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections
{
   /// <summary>
   /// Stop loss and take profit of a trade opened from a target: the take profit sits at the target
   /// price and the stop loss at the pivot, each moved to the nearest allowed price when too close to
   /// the market. A moved price is marked as corrected and its warning explains why.
   /// </summary>
   public sealed class TargetProtectionsViewModel : ViewModel, ITargetProtectionsViewModel
   {
      private readonly ISymbolContext _symbolContext;
      private readonly ITargetTradingDataProvider _targetTradingDataProvider;
      private readonly IContext<TradeSide> _tradeSideContext;
      private readonly ITargetTakeProfitValueSource _takeProfitValueSource;
      private readonly ITargetStopLossValueSource _stopLossValueSource;
      private readonly ITargetGuaranteedStopLossValueSource _guaranteedStopLossValueSource;
      private readonly IIsGuaranteedStopLossAllowedValueSource _isGuaranteedStopLossAllowedValueSource;
      private readonly IGuaranteedStopLossStateValueSource _guaranteedStopLossStateValueSource;
      /// <summary>
      /// The stop loss and take profit start switched on, and the guaranteed stop starts off.
      /// </summary>
      private bool _isStopLossChecked = true;
      private bool _isTakeProfitChecked = true;
      private bool _isGuaranteedStopLossChecked;

      public TargetProtectionsViewModel(ISymbolContext symbolContext,
         ITargetTradingDataProvider targetTradingDataProvider,
         string providerName,
         IContext<TradeSide> tradeSideContext,
         ITargetProtectionValueSourceFactory protectionValueSourceFactory,
         ITargetProtectionPopupService popupService,
         IMobileIsGuaranteedStopLossAllowedValueSourceFactory isGuaranteedStopLossAllowedValueSourceFactory,
         IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory)
      {
         _symbolContext = symbolContext;
         _targetTradingDataProvider = targetTradingDataProvider;
         _tradeSideContext = tradeSideContext;
         // The side is set before the value sources are built, so they start from the provider's
         // side. When the provider has none, the context keeps its own default.
         UpdateTradeSide();

         _takeProfitValueSource = protectionValueSourceFactory.CreateTakeProfit(symbolContext, tradeSideContext, targetTradingDataProvider);
         _stopLossValueSource = protectionValueSourceFactory.CreateStopLoss(symbolContext, tradeSideContext, targetTradingDataProvider);
         _guaranteedStopLossValueSource = protectionValueSourceFactory.CreateGuaranteedStopLoss(symbolContext, tradeSideContext, targetTradingDataProvider);
         _isGuaranteedStopLossAllowedValueSource = isGuaranteedStopLossAllowedValueSourceFactory.Create(symbolContext);
         // The state source is built on top of the allowed-check source, so that source has to
         // exist first.
         _guaranteedStopLossStateValueSource = guaranteedStopLossStateValueSourceFactory.Create(_isGuaranteedStopLossAllowedValueSource);
         GuaranteedStopLossStateViewModel = _guaranteedStopLossStateValueSource.ToThreadSafeViewModel();

         // The popup receives the take profit and target price as they are when tapped, not when
         // the command was built.
         TakeProfitWarningCommand = new MobileRelayCommand(() =>
            popupService.ShowTakeProfitPopup(TakeProfit, _targetTradingDataProvider.TargetPrice, providerName));
         StopLossWarningCommand = new MobileRelayCommand(() =>
            popupService.ShowStopLossPopup(IsGuaranteedStopLossChecked, StopLossOrGsl, _targetTradingDataProvider.PivotPrice, providerName));

         // The subscriptions come after every source is created, because the handlers read those
         // sources.
         _targetTradingDataProvider.Changed += OnTargetChanged;
         _takeProfitValueSource.Invalidated += RaiseTakeProfitChanged;
         _stopLossValueSource.Invalidated += RaiseStopLossChanged;
         // The guaranteed-stop source feeds the same stop group, since StopLossOrGsl and the
         // guaranteed subtitle can read it.
         _guaranteedStopLossValueSource.Invalidated += RaiseStopLossChanged;
      }

      public string TakeProfitTitle => MobileStrings.TakeProfit;

      public string TakeProfitSubtitle => FormatPrice(TakeProfit);

      /// <summary>
      /// The switch can be used only when a take-profit price exists.
      /// </summary>
      public bool IsTakeProfitSwitchEnabled => TakeProfit.HasValue;

      public decimal? TakeProfit => _takeProfitValueSource.Value;

      public IMobileCommand TakeProfitWarningCommand { get; }

      /// <summary>
      /// A take profit of 1.1995 against a target of 1.2000 counts as corrected. Null counts as not
      /// corrected, and decimal equality treats 1.2 and 1.2000 as equal.
      /// </summary>
      public bool IsCorrectedTakeProfit => TakeProfit.HasValue && TakeProfit != _targetTradingDataProvider.TargetPrice;

      public string StopLossTitle => IsGuaranteedStopLossChecked ? MobileStrings.GuaranteedStopLoss : MobileStrings.StopLoss;

      public string StopLossSubtitle => FormatPrice(StopLossOrGsl);

      public bool IsStopLossSwitchEnabled => StopLossOrGsl.HasValue;

      public bool IsStopLossChecked
      {
         get => _isStopLossChecked;
         set => SetProperty(ref _isStopLossChecked, value);
      }

      public bool IsTakeProfitChecked
      {
         get => _isTakeProfitChecked;
         set => SetProperty(ref _isTakeProfitChecked, value);
      }

      /// <summary>
      /// The guaranteed-stop flag decides which source is shown; the other one keeps its value but
      /// is not displayed.
      /// </summary>
      public decimal? StopLossOrGsl => IsGuaranteedStopLossChecked ? _guaranteedStopLossValueSource.Value : _stopLossValueSource.Value;

      public IMobileCommand StopLossWarningCommand { get; }

      /// <summary>
      /// Whichever stop is active, it is compared with the pivot price.
      /// </summary>
      public bool IsCorrectedStopLoss => StopLossOrGsl.HasValue && StopLossOrGsl != _targetTradingDataProvider.PivotPrice;

      public string GuaranteedStopLossSubtitle => FormatPrice(_guaranteedStopLossValueSource.Value);

      public bool IsGuaranteedStopLossSubtitleVisible => IsGuaranteedStopLossChecked && _guaranteedStopLossValueSource.Value.HasValue;

      public bool IsGuaranteedStopLossChecked
      {
         get => _isGuaranteedStopLossChecked;
         set
         {
            // When the value is unchanged, SetProperty returns false and none of the side effects
            // below run.
            if (!SetProperty(ref _isGuaranteedStopLossChecked, value))
               return;

            _guaranteedStopLossStateValueSource.SetGsl(value);
            RaisePropertyChanged(nameof(StopLossTitle));
            RaisePropertyChanged(nameof(IsGuaranteedStopLossSubtitleVisible));
            // The stop values are raised again because StopLossOrGsl now reads a different source.
            RaiseStopLossChanged();
         }
      }

      public IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

      private string FormatPrice(decimal? price)
      {
         // Without a symbol there is no digit format, so the text is empty rather than raw.
         return price.HasValue && _symbolContext.Value != null ? _symbolContext.Value.DigitsInfo.FormatPrice(price.Value) : string.Empty;
      }

      private void UpdateTradeSide()
      {
         // A null side leaves the context's previous value in place.
         if (_targetTradingDataProvider.TradeSide is { } tradeSide)
            _tradeSideContext.Value = tradeSide;
      }

      private void OnTargetChanged()
      {
         UpdateTradeSide();
         // A new target can move both the target and pivot prices, so both groups are refreshed.
         RaiseTakeProfitChanged();
         RaiseStopLossChanged();
      }

      private void RaiseTakeProfitChanged()
      {
         RaisePropertyChanged(nameof(TakeProfit));
         RaisePropertyChanged(nameof(TakeProfitSubtitle));
         RaisePropertyChanged(nameof(IsTakeProfitSwitchEnabled));
         RaisePropertyChanged(nameof(IsCorrectedTakeProfit));
      }

      private void RaiseStopLossChanged()
      {
         RaisePropertyChanged(nameof(StopLossOrGsl));
         RaisePropertyChanged(nameof(StopLossSubtitle));
         RaisePropertyChanged(nameof(IsStopLossSwitchEnabled));
         RaisePropertyChanged(nameof(IsCorrectedStopLoss));
         RaisePropertyChanged(nameof(GuaranteedStopLossSubtitle));
      }

      public void Dispose()
      {
         // Handlers are removed before the sources are disposed, so no invalidation during
         // teardown reaches this instance.
         _targetTradingDataProvider.Changed -= OnTargetChanged;
         _takeProfitValueSource.Invalidated -= RaiseTakeProfitChanged;
         _stopLossValueSource.Invalidated -= RaiseStopLossChanged;
         _guaranteedStopLossValueSource.Invalidated -= RaiseStopLossChanged;
         _takeProfitValueSource.Dispose();
         _stopLossValueSource.Dispose();
         _guaranteedStopLossValueSource.Dispose();
         GuaranteedStopLossStateViewModel.Dispose();
         (_guaranteedStopLossStateValueSource as System.IDisposable)?.Dispose();
         _isGuaranteedStopLossAllowedValueSource.Dispose();
         TakeProfitWarningCommand.Dispose();
         StopLossWarningCommand.Dispose();
      }
   }
}
