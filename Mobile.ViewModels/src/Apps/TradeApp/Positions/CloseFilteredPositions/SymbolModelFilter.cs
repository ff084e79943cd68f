/*
 * Filters symbols by the search text held in Text, and raises Changed only when that text changes.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.FactoryMethod, typeof(ISymbolModelFilter))]
    public class SymbolModelFilter : ISymbolModelFilter
    {
        private string _text;

        public SymbolModelFilter()
        {
        }

        public bool MatchesTheFilter(ISymbol item)
        {
            // The name and the search text go through the same lowercasing and RemoveSlashes, so
            // letter case never affects a match.
            var itemName = item.Name.ToLower().RemoveSlashes();
            var text = _text?.ToLower().RemoveSlashes();
            // A null or empty text matches every symbol; any other text matches when the name
            // contains it as a substring.
            return string.IsNullOrEmpty(text) || itemName.Contains(text);
        }

        public event Action Changed;

        public string Text
        {
            get => _text;
            set
            {
                if (_text == value)
                {
                    return;
                }

                _text = value;
                Changed.Raise();
            }
        }
    }
}
