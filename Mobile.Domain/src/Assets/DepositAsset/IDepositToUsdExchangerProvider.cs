/*
 * Provides an IDeferExchanger with readiness reporting. Dispose is declared directly rather than
 * through IDisposable, so a using statement cannot release it.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;
using System;

namespace Mobile.Domain.Assets.DepositAsset
{
    public interface IDepositToUsdExchangerProvider : IReadyStatusProvider
    {
        void Dispose();
        IDeferExchanger Value { get; }
    }
}
