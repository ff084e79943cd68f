using System.ComponentModel;
using Mobile.ViewModels.Chart.Panels.Title._core;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
    public interface ISpotPriceValueUIThreadViewModel : IPanelValueViewModel, INotifyPropertyChanged
    {
    }
}
