/*
 * Exported event source whose RaiseClicked notifies TradeButtonClicked subscribers through the
 * Raise extension method.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Symbols.Trade.TradeButtons
{
    [Export(typeof(ITradeButtonEventSource))]
    public class TradeButtonEventSource : ITradeButtonEventSource
    {
        public event Action TradeButtonClicked;

        public void RaiseClicked() => TradeButtonClicked.Raise();
    }
}
