/*
 * An event-based surface behind a deferred exchanger's context. Its events signal a change,
 * readiness to request, a received exchanger, a failure and a disconnection. Related symbols
 * arrive through a promise. It also supplies the initial state and can be disposed.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TestInstrumentation;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Symbols.Exchangers.States
{
    public interface IDeferExchangerContextFacade
    {
        event Action Changed;
        event Action ReadyToRequestExchanger;
        event Action<IAssetExchanger> ExchangerReceived;
        event Action FailedToReceiveExchanger;
        event Action Disconnected;
        IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbolsAsync();
        IDeferExchangerState CreateInitialState();
        void Dispose();
    }
}
