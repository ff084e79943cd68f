/*
 * Bindable content of a copy strategy card: the environment, account, all-time rate, minimum
 * investment, optional fee percentages, volume fee as text, and ROI points.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyStrategyContentViewModel : INotifyPropertyChanged
    {
        EnvironmentType EnvironmentType { get; }

        string Account { get; }
        decimal AllTimeTwroiRate { get; }
        string MinInvestment { get; }
        /// <summary>
        /// Both fee percentages are nullable, so an absent fee stays distinct from a zero fee.
        /// </summary>
        decimal? ManagementFeeInPercent { get; }
        decimal? PerformanceFeeInPercent { get; }
        string VolumeFee { get; }
        IReadOnlyList<Roi> Rois { get; }
    }
}
