/*
 * Declares converting a stake into a nullable volume for a symbol, given an optional exchange
 * rate.
 */
using Core.Container.Attributes;
using System;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
    public interface IStakeToVolumeConversionService
    {
        decimal? Convert(ISymbol symbolModel, decimal stake, decimal? quoteToDepositExchangeRate);
    }
}
