/*
 * Combines the panel value contract with property change notification, adding no members of its
 * own.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
    public interface ISpotPriceValueUIThreadViewModel : IPanelValueViewModel, INotifyPropertyChanged
    {
    }
}
