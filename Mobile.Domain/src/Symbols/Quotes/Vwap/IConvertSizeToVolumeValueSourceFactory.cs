/*
 * Declares creating a value source of nullable decimal volume for a symbol and size.
 */
using System;
using Mobile.Domain.Sizes;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
    public interface IConvertSizeToVolumeValueSourceFactory
    {
        IValueSourcePerDependency<decimal?> Create(ISymbol symbolModel, Size size);
    }
}
