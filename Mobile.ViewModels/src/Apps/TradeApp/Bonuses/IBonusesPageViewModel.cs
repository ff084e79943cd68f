/*
 * Balance-line page that adds four bonus summary values, each exposed as a preformatted string
 * rather than a number.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusesPageViewModel : IBalanceLinePageViewModel, INotifyPropertyChanged
    {
        string TotalBonus { get; }
        string ActiveBonus { get; }
        string Ratio { get; }
        string Converted { get; }
    }
}
