using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// A symbol row of the find-and-add tree. With symbol selection enabled, tapping the row adds
    /// the symbol to the current watchlist when it is not there yet and closes the tree; with it
    /// disabled only the include toggle acts.
    /// </summary>
    public sealed class LightSymbolViewModel : ViewModel, ILightSymbolViewModel
    {
        private readonly AsyncMobileRelayCommand _selectCommand;
        private readonly IFindAndAddSymbolTreeViewModel _parentViewModel;

        public LightSymbolViewModel(ILightSymbol symbol, SymbolSelection symbolSelection, IFindAndAddSymbolTreeViewModel parentViewModel,
            IIncludableSymbolViewModelFactory includableSymbolViewModelFactory)
        {
            Symbol = symbol;
            _parentViewModel = parentViewModel;
            IncludableSymbolViewModel = includableSymbolViewModelFactory.Create(symbol.Name, symbol.AssetClassName);
            _selectCommand = new AsyncMobileRelayCommand(Select, () => symbolSelection == SymbolSelection.Enabled);
        }

        public string Name => Symbol.Name;

        public string Description => Symbol.Description;

        public ILightSymbol Symbol { get; }

        public IMobileCommand SelectCommand => _selectCommand;

        public IIncludableSymbolViewModel IncludableSymbolViewModel { get; }

        private async Task Select()
        {
            if (!IncludableSymbolViewModel.IsIncluded)
                await IncludableSymbolViewModel.ToggleIsIncludedCommand.ExecuteAsync();

            _parentViewModel.ApplyAndClose();
        }

        public void Dispose()
        {
            _selectCommand.Dispose();
            IncludableSymbolViewModel.Dispose();
        }
    }
}
