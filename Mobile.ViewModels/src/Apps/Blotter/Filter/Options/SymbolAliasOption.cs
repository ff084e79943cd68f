/*
 * Filter option for one symbol alias within one blotter item type. Value reads and writes the
 * filter's alias setting keyed by item type and alias, and raises ValueChanged only when the value
 * changes. Title is copied from the alias name once, so TitleChanged is never raised. Dispose is
 * empty because the option subscribes to nothing.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public class SymbolAliasOption : IFilterOption
    {
        private readonly IMutableFilter _filter;
        private readonly BlotterItemType _itemType;
        private readonly SymbolAlias _symbolAlias;

        public SymbolAliasOption(IMutableFilter filter, SymbolAlias symbolAlias, BlotterItemType itemType)
        {
            _filter = filter;
            _symbolAlias = symbolAlias;
            _itemType = itemType;
            Title = symbolAlias.Name;
        }

        public string Title { get; }

        public bool Value
        {
            get { return _filter.GetSymbolAliasValue(_itemType, _symbolAlias); }
            set
            {
                // Equal writes return early so ValueChanged is not raised without a change.
                if (Value == value)
                    return;

                _filter.SetSymbolAliasValue(_itemType, _symbolAlias, value);
                ValueChanged.Raise();
            }
        }

        public void Dispose()
        {
        }

        public event Action TitleChanged;

        public event Action ValueChanged;
    }
}
