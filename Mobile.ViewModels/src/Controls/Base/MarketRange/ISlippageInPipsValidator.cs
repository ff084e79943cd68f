/*
 * Checks a range given in pips against an optional price and the symbol's digits info, and returns
 * the outcome as a string.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    public interface ISlippageInPipsValidator
    {
        string SlippageInPipsIsValid(decimal rangeInPips, decimal? price, Domain.Symbols.DigitsInfo digitsInfo);
    }
}
