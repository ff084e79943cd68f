/*
 * Declares a disposable symbol selector row exposing the symbol name, a selection flag and a click
 * command.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector
{
    public interface IChartSymbolSelectorItemViewModel : IDisposable
    {
        string SymbolName { get; }
        bool IsSelected { get; }
        IMobileCommand ClickCommand { get; }
    }
}
