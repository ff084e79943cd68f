/*
 * Declares one magnet option sheet item, which exposes the magnet type it reflects and a click
 * command, and can be disposed.
 */
using Core.Binding.Core;
using Mobile.Domain.Drawings.Magnet;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet
{
    public interface IChartMagnetOptionSheetItemViewModel : IViewModel, System.IDisposable
    {
        MagnetType CurrentMagnetType { get; }
        IMobileCommand ClickCommand { get; }
    }
}
