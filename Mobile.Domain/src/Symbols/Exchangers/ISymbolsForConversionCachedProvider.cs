/*
 * Looks up, through a promise, the symbols needed to convert one asset into another. It also
 * exposes a readiness status.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using System;
using System.Collections.Concurrent;

namespace Mobile.Domain.Symbols.Exchangers
{
    public interface ISymbolsForConversionCachedProvider : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to);
    }
}
