/*
 * Builds a SymbolCategoryRepository over a stub communicator that queues each request as a promise
 * the test completes by hand. Between the asset-class and category responses the test simulates a
 * disconnect. The failed category load must leave the repository not ready. After reconnecting,
 * asset classes and then categories are requested again, and the repository must become ready with
 * each category linked to its asset class.
 */
using System;
using System.Collections.Generic;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Tests.Server;
using Xunit;

namespace Mobile.Tests.Tabs
{
    public class SymbolCategoryRepositoryTests
    {
        [Fact]
        public void LoadCutShortByADisconnectLeavesItNotReadyUntilTheNextConnectionHasLoaded()
        {
            var ready = true;
            Action isReadyChanged = null;
            var requests = new Queue<Promise<PromiseResultWithResponse>>();
            // The stub answers by member name. The IsReady getter reads the local flag,
            // subscribing to IsReadyChanged collects the handler so the test can raise it, and
            // each request gets a fresh promise queued in send order.
            var communicator = TradeCommandTests.Stub.Of<IServerCommunicator>((name, args) =>
            {
                switch (name)
                {
                    case "get_IsReady": return ready;
                    case "add_IsReadyChanged": isReadyChanged += (Action)args[0]; return null;
                    case "SendRequestAsPromise":
                        var promise = new Promise<PromiseResultWithResponse>();
                        requests.Enqueue(promise);
                        return promise;
                    default: return null;
                }
            });
            // Copies only the Id, which is all the final check needs to see category 1 pointing at
            // asset class 1.
            var translator = TradeCommandTests.Stub.Of<IAssetClassTranslator>((name, args) => new AssetClass { Id = ((ProtoAssetClass)args[0]).Id });
            var assetClasses = new ProtoAssetClassListRes();
            assetClasses.AssetClass.Add(new ProtoAssetClass { Id = 1, Name = "Forex" });
            var categories = new ProtoSymbolCategoryListRes();
            categories.SymbolCategory.Add(new ProtoSymbolCategory { Id = 1, AssetClassId = 1, Name = "Forex" });

            var repository = new SymbolCategoryRepository(communicator, translator);
            // The first queued request is the asset-class list sent during construction; Dequeue
            // would throw if nothing had been sent.
            requests.Dequeue().RaiseCompleted(new PromiseResultWithResponse(true, assetClasses, null));
            ready = false;
            // Raises the collected handler. If the repository never subscribed, the handler is
            // null and the test throws here.
            isReadyChanged();
            // The category request goes out after the connection is lost and fails.
            requests.Dequeue().RaiseCompleted(new PromiseResultWithResponse(false, null, null));

            Assert.False(repository.IsReady);

            ready = true;
            isReadyChanged();
            // After reconnecting, both requests go out again in the same order; the earlier
            // asset-class result alone did not make the repository ready.
            requests.Dequeue().RaiseCompleted(new PromiseResultWithResponse(true, assetClasses, null));
            requests.Dequeue().RaiseCompleted(new PromiseResultWithResponse(true, categories, null));

            Assert.True(repository.IsReady);
            Assert.Equal(1, repository.GetById(1).AssetClass.Id);
        }
    }
}
