/*
 * Body of a strategy card, built once in the constructor from an ICopyStrategyEventInfo. It turns
 * the event into display values: environment, login, minimum investment, fees and ROI series.
 */
using System.Collections.Generic;
using Mobile.Domain.Account;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Body of a strategy card, read from the strategy event of the feed item.
    /// </summary>
    public class CopyStrategyContentViewModel : ViewModel, ICopyStrategyContentViewModel
    {
        public CopyStrategyContentViewModel(ICopyStrategyEventInfo eventInfo)
        {
            // Comparing with true means that both a null account and an account whose IsLive is
            // false give Demo.
            EnvironmentType = eventInfo.TraderAccount?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;
            Account = eventInfo.TraderAccount?.TraderLogin.ToString();
            AllTimeTwroiRate = eventInfo.AllTimeTwroiRate;
            // The USD minimum wins when present, then the deposit-currency minimum, and otherwise
            // null. For example, no USD value and 100 in EUR gives "100.00 EUR".
            MinInvestment = eventInfo.MinInvestmentInUsd.HasValue
                ? $"{eventInfo.MinInvestmentInUsd.Value:N2} {Constants.TotalInvestmentCurrencyUsd}"
                : eventInfo.MinInvestment.HasValue ? $"{eventInfo.MinInvestment.Value:N2} {eventInfo.DepositCurrency}" : null;
            // Fees are kept as unformatted nullable percentages; the view does the formatting.
            ManagementFeeInPercent = eventInfo.ManagementFee;
            PerformanceFeeInPercent = eventInfo.PerformanceFee;
            // Always labelled with the USD constant.
            VolumeFee = $"{eventInfo.VolumeFee:N2} {Constants.TotalInvestmentCurrencyUsd}";
            // A null ROI list becomes an empty array, so Rois is never null.
            Rois = eventInfo.Roi ?? new Roi[0];
        }

        public EnvironmentType EnvironmentType { get; }
        public string Account { get; }
        public decimal AllTimeTwroiRate { get; }
        public string MinInvestment { get; }
        public decimal? ManagementFeeInPercent { get; }
        public decimal? PerformanceFeeInPercent { get; }
        public string VolumeFee { get; }
        public IReadOnlyList<Roi> Rois { get; }
    }
}
