/*
 * Exposes an IAsset plus readiness. Its Dispose is declared directly, not through IDisposable, so
 * callers call it explicitly rather than via using.
 */
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Context;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols;
using System;
using System.Threading;

namespace Mobile.Domain.Assets
{
    public interface IMinCommissionAssetProvider : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {

        IAsset Asset { get; }

        void Dispose();
    }
}
