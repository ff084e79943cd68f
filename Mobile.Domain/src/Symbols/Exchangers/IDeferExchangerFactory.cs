/*
 * Builds a deferred exchanger for an ordered pair of assets; the exchanger's states convert from
 * the first asset into the second.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols.Quotes;
using System;

namespace Mobile.Domain.Symbols.Exchangers
{
    public interface IDeferExchangerFactory
    {
        IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset);
    }
}
