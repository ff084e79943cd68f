/*
 * Navigatable page for finding symbols and adding them. It offers a flat list and a grouped
 * expandable adapter, filter text with a clear command, a loading flag, a hint text, and an apply
 * command next to ApplyAndClose.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.Domain.Async;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public interface IFindAndAddSymbolTreeViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider
    {
        IMobileCommand ApplyCommand { get; }

        IEnumerable<ILightSymbolViewModel> Symbols { get; }
        
        IExpandableCollectionAdapter GroupedSymbols { get; }
        bool AreGroupedSymbolsVisible { get; }
        string FilterText { get; set; }
        IMobileCommand ClearFilterCommand { get; }
        bool IsLoading { get; }
        string FindSymbolHint { get; }

        /// <summary>
        /// Takes no symbol, unlike IFindSymbolTreeViewModel.ApplyAndClose.
        /// </summary>
        void ApplyAndClose();
    }
}
