/*
 * Holds the price, condition type and quote type of an alert being edited, raising a separate
 * change event for each. A setter given the current value returns early and fires nothing; for
 * example, setting Price from 0 to 1.25 raises PriceChanged once, and setting 1.25 again raises
 * nothing.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

public sealed class PriceAlertPriceContext : IPriceAlertPriceContext
{
    private ConditionType _conditionType;
    private decimal _price;

    private QuoteType _quoteType;

    public decimal Price
    {
        get => _price;
        set
        {
            if (_price == value) {
                return;
            }

            _price = value;
            PriceChanged?.Raise();
        }
    }

    public ConditionType ConditionType
    {
        get => _conditionType;
        set
        {
            if (_conditionType == value) {
                return;
            }

            _conditionType = value;
            ConditionTypeChanged?.Raise();
        }
    }

    public QuoteType QuoteType
    {
        get => _quoteType;
        set
        {
            if (_quoteType == value) {
                return;
            }

            _quoteType = value;
            QuoteTypeChanged?.Raise();
        }
    }

    public event Action? PriceChanged;
    public event Action? ConditionTypeChanged;
    public event Action? QuoteTypeChanged;
}
