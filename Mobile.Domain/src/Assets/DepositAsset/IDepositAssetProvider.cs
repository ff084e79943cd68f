/*
 * Combines readiness reporting from IReadyStatusProvider with a read-only DepositAsset of type
 * IAsset, so one object answers both whether the asset is ready and what it is.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols;
using System;
using System.Threading;

namespace Mobile.Domain.Assets.DepositAsset
{
    public interface IDepositAssetProvider : IReadyStatusProvider
    {
        IAsset DepositAsset { get; }
    }
}
