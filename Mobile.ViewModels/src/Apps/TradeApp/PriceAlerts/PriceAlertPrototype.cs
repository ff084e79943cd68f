/*
 * Exposes the alert being drafted as an IPriceAlertPrototype: condition, price and quote type are
 * read live from the price context, and the symbol name from the symbol context. Any of the four
 * source events re-raises Updated, so observers need only that one event. Dispose removes all four
 * handlers.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

[Export(InstanceKind.Instance, typeof(IPriceAlertPrototype))]
public class PriceAlertPrototype : IPriceAlertPrototype
{
    private readonly IPriceAlertPriceContext _priceContext;
    private readonly ISymbolContext _symbolContext;

    public PriceAlertPrototype(IPriceAlertPriceContext priceContext, ISymbolContext symbolContext)
    {
        _priceContext = priceContext;
        _symbolContext = symbolContext;
        _symbolContext.ValueChanged += RaiseUpdated;
        _priceContext.PriceChanged += RaiseUpdated;
        _priceContext.ConditionTypeChanged += RaiseUpdated;
        _priceContext.QuoteTypeChanged += RaiseUpdated;
    }

    public event Action? Updated;
    public DateTime UtcLastUpdateTime { get; }
    public EmailAlertType NotificationType { get; }
    public long Id { get; }
    public string AlertMessage => string.Empty;
    public ConditionType ConditionType => _priceContext.ConditionType;
    /// <summary>
    /// Reads the symbol context's current value on each access, so the name follows symbol changes
    /// without being stored.
    /// </summary>
    public string SymbolName => _symbolContext.Value.Name;
    public decimal Price => _priceContext.Price;
    public QuoteType QuoteType => _priceContext.QuoteType;
    public bool ShowAlert { get; }

    /// <summary>
    /// Sets price before condition; when both differ, Updated fires twice, and the first time the
    /// new price is paired with the old condition.
    /// </summary>
    public void Update(decimal price, ConditionType condition)
    {
        _priceContext.Price = price;
        _priceContext.ConditionType = condition;
    }

    public void UpdateFrom(IPriceAlert other)
    {
    }

    private void RaiseUpdated()
    {
        Updated?.Raise();
    }

    public void Dispose()
    {
        _symbolContext.ValueChanged -= RaiseUpdated;
        _priceContext.PriceChanged -= RaiseUpdated;
        _priceContext.ConditionTypeChanged -= RaiseUpdated;
        _priceContext.QuoteTypeChanged -= RaiseUpdated;
    }
}
