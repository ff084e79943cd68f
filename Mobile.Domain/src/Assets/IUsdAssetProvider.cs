/*
 * Exposes the USD asset with readiness from IReadyStatusProvider; unlike its sibling providers, it
 * declares no Dispose.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols;
using System;
using System.Threading;

namespace Mobile.Domain.Assets
{
    public interface IUsdAssetProvider : IReadyStatusProvider
    {
        IAsset UsdAsset { get; }
    }
}
