/*
 * Declares the symbol search part of the filtered close screen. It has a search text with a clear
 * command, a UI-thread collection of selectable symbol rows, and a toggle for selecting all
 * symbols. UpdatePositionsCount receives the currently filtered positions.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface ISymbolSearchViewModel : INotifyPropertyChanged, IDisposable
    {
        string FindSymbolHint { get; }
        string SymbolSearchText { get; set; }
        bool AreAllSymbolsSelected { get; }
        IUIThreadCollection<ISelectableSymbolViewModel> SelectableSymbolsList { get; }
        IMobileCommand ClearSymbolSearchTextCommand { get; }
        IMobileCommand ToggleAreAllSymbolsSelectedCommand { get; }
        void UpdatePositionsCount(IRepositoryItems<IPosition> filteredPositions);
    }

}
