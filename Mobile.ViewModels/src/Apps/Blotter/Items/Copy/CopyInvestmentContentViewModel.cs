/*
 * Body of an investment card, built once in the constructor from a CopyFollowingBlotterItem. It
 * turns the item into display values: environment, account login, ROI series and current
 * investment. It also sets the visibility flags that depend on them.
 */
using System.Collections.Generic;
using Mobile.Domain.Account;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Body of an investment card, read from the following feed item.
    /// </summary>
    public class CopyInvestmentContentViewModel : ViewModel, ICopyInvestmentContentViewModel
    {
        public CopyInvestmentContentViewModel(CopyFollowingBlotterItem item)
        {
            // Comparing with true means that both a null account and an account whose IsLive is
            // false give Demo.
            EnvironmentType = item.TraderAccount?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;
            CopyTradingAccount = item.TraderAccount?.TraderLogin.ToString();
            AllTimeTwroiRate = item.AllTimeTwroiRate;
            // A null ROI list becomes an empty array, so Rois.Count can be read on the next line.
            Rois = item.Roi ?? new Roi[0];
            IsRoiChartVisible = Rois.Count > 0;
            // Uses the item's own DepositCurrency, not the account's. The amount is shown only
            // when it is greater than zero, so zero or negative values are hidden.
            CurrentInvestment = $"{item.Investment:N2} {item.DepositCurrency}";
            IsCurrentInvestmentVisible = item.Investment > 0;
            StrategyProviderName = item.StrategyProviderName;
        }

        public EnvironmentType EnvironmentType { get; }
        public string CopyTradingAccount { get; }
        public decimal AllTimeTwroiRate { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public bool IsRoiChartVisible { get; }
        public string CurrentInvestment { get; }
        public bool IsCurrentInvestmentVisible { get; }
        public string StrategyProviderName { get; }
    }
}
