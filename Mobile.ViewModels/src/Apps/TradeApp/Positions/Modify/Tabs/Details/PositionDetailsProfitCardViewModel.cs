/*
 * Shows a position's realized money figures on a details card: swap, the commission breakdown, and
 * gross and net profit, each as a formatted string. The constructor seeds every figure with a zero
 * amount formatted at deposit-asset precision. InitializeAsync must then be awaited to fetch the
 * position details by id and replace those figures with sums over the position's deals. The gross
 * and net titles are calculated fields that embed the deposit asset name, and they are recomputed
 * whenever the deposit asset provider's readiness changes. Dispose detaches that handler and
 * releases the thread-safe fields.
 */
using Core.Tools.Cancellation;
using Core.Tools.Collections;
using Core.Tools.Tasks;
using Mobile.LocalizedStrings;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Deals;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using System;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
   internal sealed class PositionDetailsProfitCardViewModel : ViewModel, IPositionDetailsProfitCardViewModel
   {
      #region Fields

      /// <summary>
      /// Each thread-safe field holds one displayed string and raises change notification under the
      /// property name passed to Set.
      /// </summary>
      readonly IMobileThreadSafeField<string> _brokerCommission;
      readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
      readonly IDepositAssetProvider _depositAssetProvider;
      readonly IMobileThreadSafeField<string> _followerCommission;
      readonly IMobileThreadSafeField<string> _grossProfit;
      readonly ICalculatedField<string> _grossProfitTitleField;
      readonly IMoneyFormatter _moneyFormatter;
      readonly IMobileThreadSafeField<string> _netProfit;
      readonly ICalculatedField<string> _netProfitTitleField;
      readonly IMobileThreadSafeField<string> _partnerCommission;
      readonly IPositionDetailsService _positionDetailsService;
      /// <summary>
      /// Only the id is kept from the position, because InitializeAsync fetches the details again
      /// through the service instead of reading them from the position object.
      /// </summary>
      readonly long _positionId;
      readonly IMobileThreadSafeField<string> _swap;
      readonly IMobileThreadSafeField<string> _totalCommission;

      #endregion

      #region ctors

      public PositionDetailsProfitCardViewModel(IPosition position,
                                                IPositionDetailsService positionDetailsService,
                                                IMoneyFormatter moneyFormatter,
                                                IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
                                                IBuildConfiguration buildConfiguration,
                                                ITradingAccountInfoRepository tradingAccountInfoRepository,
                                                IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
                                                IDepositAssetProvider depositAssetProvider)
      {
         _positionDetailsService = positionDetailsService;
         _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
         _depositAssetProvider = depositAssetProvider;
         _moneyFormatter = moneyFormatter;

         // Zero is formatted once, with the deposit asset digits available at construction, so the
         // card shows a zero amount rather than a blank until the details arrive.
         var emptyValue = FormatAsMoney(0m);
         _swap = MobileThreadSafeFields.CreateMutable(this, emptyValue);
         _brokerCommission = MobileThreadSafeFields.CreateMutable(this, emptyValue);
         _followerCommission = MobileThreadSafeFields.CreateMutable(this, emptyValue);
         _partnerCommission = MobileThreadSafeFields.CreateMutable(this, emptyValue);
         _totalCommission = MobileThreadSafeFields.CreateMutable(this, emptyValue);
         _grossProfit = MobileThreadSafeFields.CreateMutable(this, emptyValue);
         _netProfit = MobileThreadSafeFields.CreateMutable(this, emptyValue);

         // Both visibility flags are read once here and never change for the card's lifetime.
         // Commissions are hidden when the build configuration's broker flag is set.
         IsSwapVisible = !tradingAccountInfoRepository.TradingAccountInfo.IsSwapFree;
         IsCommissionsVisible = !buildConfiguration.IsElronexBroker;

         RealizedSwapsTitle = brokerSpecificStringsProvider.RealizedSwaps;

         // While the deposit asset provider is not ready, the title is formatted with an empty
         // string in place of the asset name. Once it is ready, the asset's Name fills the
         // placeholder.
         _grossProfitTitleField = CalculatedFields.CreateCalculatedField(this, nameof(GrossProfitTitle), () => _depositAssetProvider.IsReady
                                                                                                                  ? string.Format(MobileStrings.GrossRealized_0, depositAssetProvider.DepositAsset.Name)
                                                                                                                  : string.Format(MobileStrings.GrossRealized_0, string.Empty));
         _netProfitTitleField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfitTitle), () => _depositAssetProvider.IsReady
                                                                                                               ? string.Format(MobileStrings.NetRealized_0, depositAssetProvider.DepositAsset.Name)
                                                                                                               : string.Format(MobileStrings.NetRealized_0, string.Empty));

         _positionId = position.Id;

         // Dispose undoes this subscription; without that, the provider's event would keep holding
         // a reference to this view model.
         _depositAssetProvider.IsReadyChanged += UpdateStrings;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Setters are private, so the figures change only through UpdateDetails, and each Set raises
      /// change notification for the bound view.
      /// </summary>
      public string BrokerCommission
      {
         get => _brokerCommission.Get();
         private set => _brokerCommission.Set(value, nameof(BrokerCommission));
      }

      public string FollowerCommission
      {
         get => _followerCommission.Get();
         private set => _followerCommission.Set(value, nameof(FollowerCommission));
      }

      public string PartnerCommission
      {
         get => _partnerCommission.Get();
         private set => _partnerCommission.Set(value, nameof(PartnerCommission));
      }

      public bool IsCommissionsVisible { get; }

      public string TotalCommission
      {
         get => _totalCommission.Get();
         private set => _totalCommission.Set(value, nameof(TotalCommission));
      }

      public string Swap
      {
         get => _swap.Get();
         private set => _swap.Set(value, nameof(Swap));
      }

      public string GrossProfit
      {
         get => _grossProfit.Get();
         private set => _grossProfit.Set(value, nameof(GrossProfit));
      }

      public string NetProfit
      {
         get => _netProfit.Get();
         private set => _netProfit.Set(value, nameof(NetProfit));
      }

      public string RealizedSwapsTitle { get; }
      public bool IsSwapVisible { get; }

      /// <summary>
      /// Returns the calculated field's cached value, which changes only when UpdateStrings calls
      /// Refresh.
      /// </summary>
      public string GrossProfitTitle => _grossProfitTitleField.Value;

      public string NetProfitTitle => _netProfitTitleField.Value;

      #endregion

      #region Interface implementations

      /// <summary>
      /// Any result other than Ok leaves every figure at the zero set in the constructor, and no
      /// error is surfaced from here.
      /// </summary>
      public async Task InitializeAsync(IPublicCancellationToken publicCancellationToken)
      {
         if (await _positionDetailsService.GetPositionDetailsAsync(_positionId, publicCancellationToken) is Ok<IPositionDetails> ok)
            UpdateDetails(ok.Value);
      }

      #endregion

      #region Others

      /// <summary>
      /// Handles IsReadyChanged by re-evaluating both title lambdas, so the titles pick up or drop
      /// the asset name.
      /// </summary>
      void UpdateStrings()
      {
         _grossProfitTitleField.Refresh();
         _netProfitTitleField.Refresh();
      }

      void UpdateDetails(IPositionDetails position)
      {
         // The deals are materialized once because the sequence is enumerated up to eight times
         // below.
         var deals = position.Deals.ToArray();
         // Sums are taken only when at least one deal has PositionImpact.Traded; otherwise every
         // figure is reset to zero even if deals exist. For example, two Traded deals with Swap
         // -1.5 and -0.5 give a Swap of -2, formatted with the deposit digits.
         var hasSwaps = deals.Any(d => d.PositionImpact == PositionImpact.Traded);
         if (hasSwaps)
         {
            Swap = FormatAsMoney(deals.Sum(deal => deal.Swap));
            TotalCommission = FormatAsMoney(deals.Sum(deal => deal.Commissions.TotalCommission));
            BrokerCommission = FormatAsMoney(deals.Sum(deal => deal.Commissions.BrokerCommission));
            FollowerCommission = FormatAsMoney(deals.Sum(deal => deal.Commissions.CopyTradingCommission));
            PartnerCommission = FormatAsMoney(deals.Sum(deal => deal.Commissions.PartnerCommission));
            GrossProfit = FormatAsMoney(deals.Sum(deal => deal.GrossProfit));
            NetProfit = FormatAsMoney(deals.Sum(deal => deal.NetProfit));
            return;
         }

         // Zero is formatted again here, so it uses the deposit digits current at update time
         // rather than those from construction.
         var emptyValue = FormatAsMoney(0m);
         Swap = emptyValue;
         TotalCommission = emptyValue;
         BrokerCommission = emptyValue;
         FollowerCommission = emptyValue;
         PartnerCommission = emptyValue;
         GrossProfit = emptyValue;
         NetProfit = emptyValue;
      }

      /// <summary>
      /// Null yields a plain hyphen instead of an amount. Non-null values are formatted with the
      /// deposit asset digits read at each call, so precision can differ between calls.
      /// </summary>
      string FormatAsMoney(decimal? value)
      {
         if (value == null)
            return "-";
         return _moneyFormatter.FormatWithPrecision(value.Value, _depositAssetDigitsEagerValueSource.Value);
      }

      #endregion

      #region IDisposable implementations

      public void Dispose()
      {
         // The handler is detached first, then the seven thread-safe fields are released.
         _depositAssetProvider.IsReadyChanged -= UpdateStrings;
         _swap.Dispose();
         _brokerCommission.Dispose();
         _followerCommission.Dispose();
         _partnerCommission.Dispose();
         _totalCommission.Dispose();
         _grossProfit.Dispose();
         _netProfit.Dispose();
      }

      #endregion
   }
}
