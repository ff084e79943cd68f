/*
 * Callback through which a listener learns that a deferred exchanger has changed; the changed
 * exchanger is passed in.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Symbols.Exchangers.Defer
{
    public interface IDeferExchangerChangedListener
    {
        void OnDeferExchangerChanged(IDeferExchanger deferExchanger);
    }
}
