/*
 * Bindable content of a copy investment card: the environment, copy trading account, all-time
 * rate, ROI points with a chart flag, current investment with its visibility flag, and the
 * strategy provider name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyInvestmentContentViewModel : INotifyPropertyChanged
    {
        EnvironmentType EnvironmentType { get; }

        string CopyTradingAccount { get; }
        decimal AllTimeTwroiRate { get; }
        IReadOnlyList<Roi> Rois { get; }
        bool IsRoiChartVisible { get; }

        string CurrentInvestment { get; }
        bool IsCurrentInvestmentVisible { get; }
        string StrategyProviderName { get; }
    }
}
