/*
 * Creates an IMinCommissionAssetProvider for a given ISymbolContext; the caller receives an object
 * with Dispose.
 */
using Core.Container.Attributes;
using Core.Tools.Instrumentation;
using Mobile.Domain.Context;
using Mobile.Domain.Repositories.Assets;
using System;

namespace Mobile.Domain.Assets
{
    public interface IMinCommissionAssetProviderFactory
    {
        IMinCommissionAssetProvider Create(ISymbolContext symbolContext);
    }
}
