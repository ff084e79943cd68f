/*
 * Read-only view of a price alert: a symbol, a price, a condition and a quote type. It also has a
 * message, whether to show it, a UTC update time and an Updated event.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.CId.EmailAlerts
{
    public interface IPriceAlert : Mobile.Domain.Instrumentation.IDomainObjectWithId
    {
        long Id { get; }
        string AlertMessage { get; }
        ConditionType ConditionType { get; }
        string SymbolName { get; }
        decimal Price { get; }
        QuoteType QuoteType { get; }
        bool ShowAlert { get; }
        DateTime UtcLastUpdateTime { get; }
        event Action Updated;
    }
}
