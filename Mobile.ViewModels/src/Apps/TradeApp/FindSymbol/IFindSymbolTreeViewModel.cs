/*
 * Navigatable, initializable symbol picker that takes FindSymbolTreeViewModelParameters. It shows
 * symbols flat or grouped, filters them by editable text with a clear command, and reports a
 * loading state.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
    public interface IFindSymbolTreeViewModel : INavigatableViewModelWithParameter<FindSymbolTreeViewModelParameters>, IInitializableViewModel, ITitleProvider, IAnalyticIdProvider
    {
        IEnumerable<IFindSymbolItemViewModel> Symbols { get; }

		IExpandableCollectionAdapter GroupedSymbols { get; }
		bool AreGroupedSymbolsVisible { get; }
		
        string FilterText { get; set; }

        IMobileCommand ClearFilterCommand { get; }

        bool IsLoading { get; }
		
        /// <summary>
        /// Receives the chosen symbol, whereas the find-and-add tree's ApplyAndClose takes no
        /// argument.
        /// </summary>
        void ApplyAndClose(ILightSymbol symbol);
    }
}
