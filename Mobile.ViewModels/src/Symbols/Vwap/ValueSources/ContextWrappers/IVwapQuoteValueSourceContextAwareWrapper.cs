/*
 * Nullable quote value source with two events around the recreation of its inner value source, one
 * before and one after. It is disposable.
 */
using Mobile.Domain.Symbols.Quotes;
using System;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    public interface IVwapQuoteValueSourceContextAwareWrapper : Mobile.Domain.ValueSources.IValueSource<Quote?>, IDisposable
    {
        event Action BeforeRecreateInnerValueSource;
        event Action AfterRecreateInnerValueSource;
    }
}
