/*
 * State of the sheet for editing an alert's price: a settable decimal price, the step size for
 * changing it and the maximum digits allowed after the dot.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartEditPriceAlertSheetViewModel : IViewModel, INotifyPropertyChanged, System.IDisposable
    {
        decimal Price { get; set; }
        decimal PriceStep { get; }
        public int MaxDigitsAfterDot { get; }
    }
}
