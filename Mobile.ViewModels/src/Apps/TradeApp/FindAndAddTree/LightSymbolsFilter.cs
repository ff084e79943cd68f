using System;
using Core.Tools.Extensions;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Search filter of the symbol trees: an empty text lets every symbol through, otherwise the
    /// symbol's name or description must contain the text, ignoring case and surrounding spaces.
    /// </summary>
    public sealed class LightSymbolsFilter : ILightSymbolsFilter
    {
        private string _text = string.Empty;

        public event Action Changed;

        public string Text
        {
            get => _text;
            set
            {
                string text = (value ?? string.Empty).Trim();
                if (text == _text)
                    return;

                _text = text;
                Changed.Raise();
            }
        }

        public bool MatchesTheFilter(ILightSymbol item)
        {
            if (_text.Length == 0)
                return true;

            return Contains(item.Name) || Contains(item.Description);
        }

        private bool Contains(string value) =>
            value != null && value.IndexOf(_text, StringComparison.OrdinalIgnoreCase) >= 0;
    }
}
