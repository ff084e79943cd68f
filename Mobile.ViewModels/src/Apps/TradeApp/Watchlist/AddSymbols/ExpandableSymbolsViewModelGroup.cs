/*
 * Expandable group of symbol rows sharing one name. It exposes the rows untyped as Items and owns
 * them, so disposing the group disposes every row before the base expandable state.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    /// <summary>
    /// One asset class of a symbol tree; it owns the symbol rows it shows.
    /// </summary>
    public sealed class ExpandableSymbolsViewModelGroup : ExpandableViewModelBase<object>, IExpandableSymbolsViewModelGroup, IDisposable
    {
        private readonly IReadOnlyList<IDisposable> _items;

        public ExpandableSymbolsViewModelGroup(string name, IReadOnlyList<IDisposable> items, IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(mobileRelayCommandFactory)
        {
            Name = name;
            // The list is kept as given and not copied; the caller must not dispose these rows
            // separately, because Dispose below does it.
            _items = items;
        }

        public string Name { get; }

        public override IEnumerable<object> Items => _items;

        public override void Dispose()
        {
            foreach (IDisposable item in _items)
                item.Dispose();
            base.Dispose();
        }
    }
}
