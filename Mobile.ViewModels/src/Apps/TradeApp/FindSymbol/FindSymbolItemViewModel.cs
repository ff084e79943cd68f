/*
 * Wraps one symbol as a selectable row of the find-symbol tree. It copies the symbol's name and
 * description for display, and its select command hands the symbol back to the parent tree view
 * model, which applies it and closes.
 */
using Core.Binding.Core;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
    public sealed class FindSymbolItemViewModel : ViewModel, IFindSymbolItemViewModel
    {
        private readonly IFindSymbolTreeViewModel _parentViewModel;

        public FindSymbolItemViewModel(ILightSymbol symbol, IFindSymbolTreeViewModel parentViewModel,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _parentViewModel = parentViewModel;

            Symbol = symbol;

            Name = symbol.Name;
            Description = Symbol.Description;

            SelectCommand = mobileRelayCommandFactory.Create(Select, null, true);
        }

        public string Name { get; }

        public string Description { get; }

        public ILightSymbol Symbol { get; }

        public IMobileCommand SelectCommand { get; }

        private void Select()
        {
            _parentViewModel.ApplyAndClose(Symbol);
        }

        public void Dispose()
        {
            // The item created this command in its constructor, so releasing it is part of
            // disposing the row.
            SelectCommand.Dispose();
        }
    }
}
