/*
 * A broker message that also proposes an order: besides the news fields it carries the symbol and
 * the trade side of that order.
 */
using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Blotter.Events.BrokerMessages
{
    public sealed class BrokerMessageCreateNewOrderItem : BrokerMessageNewsItem, IBrokerMessageCreateNewOrderItem
    {
        /// <summary>
        /// The base constructor fixes the type to BrokerMessage, so ItemType does not tell this
        /// item apart from plain news.
        /// </summary>
        public BrokerMessageCreateNewOrderItem(long? itemId, DateTime utcItemTime, string analyticItemType, string title, string summary,
            string imageUrl, ISymbol symbolModel, TradeSide tradeSide) : base(itemId, utcItemTime, analyticItemType, title, summary, imageUrl)
        {
            SymbolModel = symbolModel;
            TradeSide = tradeSide;
        }

        public ISymbol SymbolModel { get; }

        public TradeSide TradeSide { get; }
    }
}
