/*
 * Builds find-symbol row view models for callers that supply only the symbol and its parent tree.
 * Every row gets the one relay-command factory this exported factory received through its
 * constructor.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
    [Export(typeof(IFindSymbolItemViewModelFactory))]
    public class FindSymbolItemViewModelFactory : IFindSymbolItemViewModelFactory
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public FindSymbolItemViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public IFindSymbolItemViewModel Create(ILightSymbol symbol, IFindSymbolTreeViewModel parentViewModel)
        {
            // Each call returns a new row; nothing is cached or reused.
            return new FindSymbolItemViewModel(symbol, parentViewModel, _mobileRelayCommandFactory);
        }
    }
}
