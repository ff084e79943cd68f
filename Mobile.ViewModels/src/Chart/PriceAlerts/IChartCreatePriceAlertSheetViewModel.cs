/*
 * State of the sheet for creating a price alert. It holds a nullable price and a settable flag for
 * keeping a horizontal line. It has a title and details text for the ask alert and for the bid
 * alert, and an async command to create each. It raises change notifications and must be disposed.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartCreatePriceAlertSheetViewModel : IViewModel, INotifyPropertyChanged, System.IDisposable
    {
        decimal? Price { get; }
        bool LeaveHorizontalLine { get; set; }
        string AskPriceAlertTitle { get; }
        string AskPriceAlertDetails { get; }
        string BidPriceAlertTitle { get; }
        string BidPriceAlertDetails { get; }

        IAsyncMobileCommand CreateAskPriceAlertCommand { get; }
        IAsyncMobileCommand CreateBidPriceAlertCommand { get; }
    }
}
