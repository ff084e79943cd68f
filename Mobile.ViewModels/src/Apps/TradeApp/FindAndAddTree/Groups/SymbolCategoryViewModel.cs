/*
 * Pairs a domain symbol category with the symbol view models listed under it in the find-and-add
 * tree.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.FindSymbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    /// <summary>
    /// One symbol category of the tree with its symbol view models, which it owns.
    /// </summary>
    public sealed class SymbolCategoryViewModel : ISymbolCategoryViewModel
    {
        public SymbolCategoryViewModel(ISymbolCategory symbolCategory, ICollection<IDisposable> symbolViewModels)
        {
            SymbolCategory = symbolCategory;
            SymbolViewModels = symbolViewModels;
        }

        public ISymbolCategory SymbolCategory { get; }
        /// <summary>
        /// Read from the category on every access, so it is never cached here.
        /// </summary>
        public string Name => SymbolCategory.Name;
        public ICollection<IDisposable> SymbolViewModels { get; }

        /// <summary>
        /// Only the symbol view models are disposed; the wrapped category itself is not disposed
        /// here.
        /// </summary>
        public void Dispose() => SymbolViewModels.DisposeAll();
    }
}
