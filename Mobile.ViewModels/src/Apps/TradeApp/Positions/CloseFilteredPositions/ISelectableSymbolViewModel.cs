/*
 * Declares a selectable row for one symbol, identified by its symbol model id. It has a toggle
 * command and a label that combines the name with a count set through SetPositionsCount.
 */
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface ISelectableSymbolViewModel : IViewModel, System.IDisposable
    {
        bool IsSelected { get; set; }
        string SymbolNameWithPositionsCount { get; }
        IMobileCommand ToggleSelectedCommand { get; }
        long SymbolModelId { get; }
        void SetPositionsCount(int count);
    }
}
