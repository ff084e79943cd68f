/*
 * Turns one aggregated trade statistic, a chosen statistic period and the deposit currency digits
 * into display-ready values for a copy statistics view. Three mutable thread-safe fields hold the
 * inputs. Every displayed value is a calculated field derived from them. Setting Statistic runs
 * RefreshStatisticFields, setting TradeStatisticPeriod runs OnStatisticPeriodChanged, and a
 * culture change refreshes the period label. Missing or zero values are shown as "-" in the
 * formatted strings, while the raw nullable properties stay null when no statistic is set. Dispose
 * removes the culture listener and disposes the three mutable fields.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Localization;
using Mobile.Domain.Statistic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    public class CopyTradeStatisticViewModel : ViewModel, ICopyTradeStatisticViewModel, ICurrentCultureChangedListener
    {
        /// <summary>
        /// Profit factor is a ratio, so it uses this fixed precision instead of the deposit
        /// currency digits.
        /// </summary>
        private const int ProfitFactorDecimalDigits = 2;
        /// <summary>
        /// These three fields are the only inputs; the calculated fields below read them through
        /// the public properties.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _depositCurrencyField;
        private readonly IMobileThreadSafeField<TradeStatisticPeriod> _statisticPeriodField;
        private readonly IMobileThreadSafeField<IAggregatedSymbolDayStatistic> _statisticField;
        private readonly ICalculatedField<string> _statisticPeriodLabelField;
        private readonly ICalculatedField<decimal?> _netProfitField;
        private readonly ICalculatedField<string> _netProfitFormattedField;
        private readonly ICalculatedField<string> _profitFactorField;
        private readonly ICalculatedField<string> _commissionField;
        private readonly ICalculatedField<decimal?> _maxBalanceDrawdownField;
        private readonly ICalculatedField<bool> _maxBalanceDrawdownLabelVisibleField;
        private readonly ICalculatedField<bool> _maxBalanceDrawdownValueVisibleField;
        private readonly ICalculatedField<int?> _totalTradesField;
        private readonly ICalculatedField<int?> _winningTradesField;
        private readonly ICalculatedField<decimal?> _largestWinningTradeField;
        private readonly ICalculatedField<string> _largestWinningTradeFormattedField;
        private readonly ICalculatedField<int?> _losingTradesField;
        private readonly ICalculatedField<decimal?> _largestLosingTradeField;
        private readonly ICalculatedField<string> _largestLosingTradeFormattedField;
        private readonly ICalculatedField<decimal?> _averageTradeField;
        private readonly ICalculatedField<string> _averageTradeFormattedField;
        private readonly ICalculatedField<decimal?> _totalPipsWonField;
        private readonly ICalculatedField<decimal?> _averagePipsWonPerTradeField;
        private readonly ICalculatedField<string> _averageTradeDurationField;
        private readonly ICalculatedField<string> _usdVolumeTradedField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICurrentCultureService _currentCultureService;

        public CopyTradeStatisticViewModel(IMoneyFormatter moneyFormatter, ICurrentCultureService currentCultureService)
        {
            _moneyFormatter = moneyFormatter;
            _currentCultureService = currentCultureService;
            // The mutable fields are created before any calculated field, because every
            // calculation lambda reads them through the properties.
            _depositCurrencyField = MobileThreadSafeFields.CreateMutable<string>(this);
            // Starts on TradeMonth, so the drawdown label is hidden until the period is switched
            // to TradeHistory.
            _statisticPeriodField = MobileThreadSafeFields.CreateMutable(this, TradeStatisticPeriod.TradeMonth, OnStatisticPeriodChanged);
            // Starts with no statistic, so the numeric values are null and the formatted ones show
            // "-" until Statistic is set.
            _statisticField = MobileThreadSafeFields.CreateMutable(this, default(IAggregatedSymbolDayStatistic), RefreshStatisticFields);

            // ToDisplayName gives text in the current culture, which is why this is the field
            // refreshed in OnCurrentCultureChanged.
            _statisticPeriodLabelField = CalculatedFields.CreateCalculatedField(this, nameof(StatisticPeriodLabel), () => TradeStatisticPeriod.ToDisplayName());
            _netProfitField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfit), () => Statistic?.NetProfit.All);
            _netProfitFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfitFormatted), () => FormatMoney(Statistic?.NetProfit.All, DepositCurrencyDigits));
            _profitFactorField = CalculatedFields.CreateCalculatedField(this, nameof(ProfitFactorFormatted), () => FormatMoney(Statistic?.ProfitFactor.All, ProfitFactorDecimalDigits));
            _commissionField = CalculatedFields.CreateCalculatedField(this, nameof(CommissionFormatted), () => FormatMoney(Statistic?.Commission.All, DepositCurrencyDigits));
            _maxBalanceDrawdownField = CalculatedFields.CreateCalculatedField(this, nameof(MaxBalanceDrawdown), () => Statistic?.MaxBalanceDrawdown.All);
            // The drawdown label appears only for the TradeHistory period, whatever the statistic
            // holds.
            _maxBalanceDrawdownLabelVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsMaxBalanceDrawdownLabelVisible), () => TradeStatisticPeriod == TradeStatisticPeriod.TradeHistory);
            // Depends on both inputs: the period, through the label flag, and the statistic,
            // through MaxBalanceDrawdown, so it is refreshed from both change handlers.
            _maxBalanceDrawdownValueVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsMaxBalanceDrawdownValueVisible), () => IsMaxBalanceDrawdownLabelVisible && MaxBalanceDrawdown.HasValue);
            // When Statistic is null the null-conditional yields null, and the cast to int? keeps
            // that null instead of failing.
            _totalTradesField = CalculatedFields.CreateCalculatedField(this, nameof(TotalTrades), () => (int?)Statistic?.TotalTrades.All);
            _winningTradesField = CalculatedFields.CreateCalculatedField(this, nameof(WinningTrades), () => (int?)Statistic?.WinningTrades.All);
            _largestWinningTradeField = CalculatedFields.CreateCalculatedField(this, nameof(LargestWinningTrade), () => Statistic?.LargestWinningTrade.All);
            _largestWinningTradeFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(LargestWinningTradeFormatted), () => FormatMoney(Statistic?.LargestWinningTrade.All, DepositCurrencyDigits));
            _losingTradesField = CalculatedFields.CreateCalculatedField(this, nameof(LosingTrades), () => (int?)Statistic?.LosingTrades.All);
            _largestLosingTradeField = CalculatedFields.CreateCalculatedField(this, nameof(LargestLosingTrade), () => Statistic?.LargestLosingTrade.All);
            _largestLosingTradeFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(LargestLosingTradeFormatted), () => FormatMoney(Statistic?.LargestLosingTrade.All, DepositCurrencyDigits));
            _averageTradeField = CalculatedFields.CreateCalculatedField(this, nameof(AverageTrade), () => Statistic?.AverageTrade.All);
            _averageTradeFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(AverageTradeFormatted), () => FormatMoney(Statistic?.AverageTrade.All, DepositCurrencyDigits));
            _totalPipsWonField = CalculatedFields.CreateCalculatedField(this, nameof(TotalPipsWon), () => Statistic?.TotalPipsWon.All);
            _averagePipsWonPerTradeField = CalculatedFields.CreateCalculatedField(this, nameof(AveragePipsWonPerTrade), () => Statistic?.AveragePipsWonPerTrade.All);
            _averageTradeDurationField = CalculatedFields.CreateCalculatedField(this, nameof(AverageTradeDuration), CalculateAverageTradeDuration);
            _usdVolumeTradedField = CalculatedFields.CreateCalculatedField(this, nameof(UsdVolumeTraded), CalculateUsdVolumeTraded);
            // Registered last, once every calculated field exists, so a culture callback can
            // refresh the label field without reaching a null field.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        public TradeStatisticPeriod TradeStatisticPeriod
        {
            get => _statisticPeriodField.Get();
            set => _statisticPeriodField.Set(value, nameof(TradeStatisticPeriod));
        }

        public string DepositCurrency
        {
            get => _depositCurrencyField.Get();
            set => _depositCurrencyField.Set(value, nameof(DepositCurrency));
        }

        /// <summary>
        /// A plain property with no change handler: changing it does not reformat anything, so set
        /// it before Statistic, because the money fields read it only when they are refreshed.
        /// </summary>
        public int DepositCurrencyDigits { get; set; }

        public IAggregatedSymbolDayStatistic Statistic
        {
            get => _statisticField.Get();
            set => _statisticField.Set(value, nameof(Statistic));
        }

        public string StatisticPeriodLabel => _statisticPeriodLabelField.Value;

        public string NetProfitFormatted => _netProfitFormattedField.Value;

        public decimal? NetProfit => _netProfitField.Value;

        public string ProfitFactorFormatted => _profitFactorField.Value;

        public string CommissionFormatted => _commissionField.Value;

        public decimal? MaxBalanceDrawdown => _maxBalanceDrawdownField.Value;

        public bool IsMaxBalanceDrawdownLabelVisible => _maxBalanceDrawdownLabelVisibleField.Value;

        public bool IsMaxBalanceDrawdownValueVisible => _maxBalanceDrawdownValueVisibleField.Value;

        public int? TotalTrades => _totalTradesField.Value;

        public int? WinningTrades => _winningTradesField.Value;

        public decimal? LargestWinningTrade => _largestWinningTradeField.Value;

        public string LargestWinningTradeFormatted => _largestWinningTradeFormattedField.Value;

        public int? LosingTrades => _losingTradesField.Value;

        public decimal? LargestLosingTrade => _largestLosingTradeField.Value;

        public string LargestLosingTradeFormatted => _largestLosingTradeFormattedField.Value;

        public decimal? AverageTrade => _averageTradeField.Value;

        public string AverageTradeFormatted => _averageTradeFormattedField.Value;

        public decimal? TotalPipsWon => _totalPipsWonField.Value;

        public decimal? AveragePipsWonPerTrade => _averagePipsWonPerTradeField.Value;

        public string AverageTradeDuration => _averageTradeDurationField.Value;

        public string UsdVolumeTraded => _usdVolumeTradedField.Value;

        /// <summary>
        /// Only the period label is refreshed here; the money and duration strings keep the
        /// formatting they were given until the statistic changes.
        /// </summary>
        public void OnCurrentCultureChanged()
        {
            _statisticPeriodLabelField.Refresh();
        }

        /// <summary>
        /// Shared by every money-style field and by the profit factor, with the precision passed in
        /// by the caller.
        /// </summary>
        private string FormatMoney(decimal? value, int digits)
        {
            // Zero is treated like a missing value, so a statistic with a net profit of 0 shows
            // "-" rather than a formatted zero.
            if (value == null || value == 0)
            {
                return "-";
            }

            // For example, a commission of 12.5 with DepositCurrencyDigits 2 is formatted by the
            // money formatter with two decimal places.
            return _moneyFormatter.FormatWithPrecision(value.Value, digits);
        }

        private string CalculateUsdVolumeTraded()
        {
            // Null when there is no statistic; like FormatMoney, both null and zero volume fall
            // back to "-".
            var usdVolumeTraded = Statistic?.UsdVolumeTraded.All;
            if (usdVolumeTraded == null || usdVolumeTraded == 0)
            {
                return "-";
            }

            // The volume is formatted with 2 digits through the power-prefix extension instead of
            // the money formatter.
            return usdVolumeTraded.Value.ToAmountWithPowerPrefixString(2);
        }

        private string CalculateAverageTradeDuration()
        {
            // The duration arrives as a number of seconds; a null or zero duration shows "-".
            var averageTradeDurationInSeconds = Statistic?.AverageTradeDurationInSeconds.All;
            if (averageTradeDurationInSeconds == null || averageTradeDurationInSeconds == 0)
            {
                return "-";
            }

            // The cast is needed because TimeSpan.FromSeconds takes a double; for example, 90
            // seconds becomes a TimeSpan of one minute and thirty seconds before
            // ToTradeDurationString formats it.
            return TimeSpan.FromSeconds((double) averageTradeDurationInSeconds.Value).ToTradeDurationString();
        }

        /// <summary>
        /// Runs when TradeStatisticPeriod is set; these three are the only calculated fields that
        /// read the period.
        /// </summary>
        private void OnStatisticPeriodChanged()
        {
            _statisticPeriodLabelField.Refresh();
            _maxBalanceDrawdownLabelVisibleField.Refresh();
            // Refreshed after the label flag because its calculation reads
            // IsMaxBalanceDrawdownLabelVisible.
            _maxBalanceDrawdownValueVisibleField.Refresh();
        }

        /// <summary>
        /// Runs when Statistic is set and refreshes every calculated field that reads the
        /// statistic, including the formatted strings that also read DepositCurrencyDigits.
        /// </summary>
        private void RefreshStatisticFields()
        {
            _netProfitField.Refresh();
            _netProfitFormattedField.Refresh();
            _profitFactorField.Refresh();
            _commissionField.Refresh();
            _maxBalanceDrawdownField.Refresh();
            // Comes after _maxBalanceDrawdownField, whose new value it reads through
            // MaxBalanceDrawdown.
            _maxBalanceDrawdownValueVisibleField.Refresh();
            _totalTradesField.Refresh();
            _winningTradesField.Refresh();
            _largestWinningTradeField.Refresh();
            _largestWinningTradeFormattedField.Refresh();
            _losingTradesField.Refresh();
            _largestLosingTradeField.Refresh();
            _largestLosingTradeFormattedField.Refresh();
            _averageTradeField.Refresh();
            _averageTradeFormattedField.Refresh();
            _totalPipsWonField.Refresh();
            _averagePipsWonPerTradeField.Refresh();
            _averageTradeDurationField.Refresh();
            _usdVolumeTradedField.Refresh();
        }

        public void Dispose()
        {
            // The culture listener is removed first, so the culture service stops calling back
            // into this instance before its fields are disposed.
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            _depositCurrencyField.Dispose();
            _statisticPeriodField.Dispose();
            _statisticField.Dispose();
        }
    }
}
