/*
 * Exposes the current theme and its chart color configuration, raising property changes so bound
 * views can redraw.
 */
using System.ComponentModel;
using Mobile.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartColorsForUIThreadViewModel : INotifyPropertyChanged
    {
        IChartColorConfiguration Configuration { get; }

        Theme Theme { get; }
    }
}
