/*
 * Declares the editable price, condition type and quote type of a price alert being set, each with
 * its own change event.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IPriceAlertPriceContext
    {
        decimal Price { get; set; }
        ConditionType ConditionType { get; set; }
        QuoteType QuoteType { get; set; }

        event Action PriceChanged;
        event Action ConditionTypeChanged;
        event Action QuoteTypeChanged;
    }
}
