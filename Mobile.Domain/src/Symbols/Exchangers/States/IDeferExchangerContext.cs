/*
 * The callbacks and factory methods the exchanger states rely on. The On methods report events
 * upward, and the Create methods build successor states; the states build their successors only
 * through these.
 */
using System.Collections.Generic;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Exchangers.States
{
    /// <summary>
    /// What the states of a deferred exchanger report to and create their successors through.
    /// </summary>
    public interface IDeferExchangerContext
    {
        IAsset FromAsset { get; }

        IAsset ToAsset { get; }

        void OnChanged();

        void OnRelatedSymbolsReceived(IEnumerable<ISymbol> symbols);

        void OnFailedToReceiveRelatedSymbols();

        void OnExchangerReceived(IAssetExchanger assetExchanger);

        void OnFailedToReceiveExchanger();

        void OnExchangerAsyncManagerReady();

        /// <summary>
        /// The disconnected and failed states call this and then call RequestExchanger on the
        /// result straight away.
        /// </summary>
        IDeferExchangerState CreateInitialState();

        IDeferExchangerState CreateRequesting(IPromise<CreateExchangerResult> createExchangerPromise);

        IDeferExchangerState CreateInitialized(IAssetExchanger assetExchanger);

        IDeferExchangerState CreateDisconnected();

        IDeferExchangerState CreateFailed();

        IDeferExchangerState CreateObsoleteAssetsState();

        IDeferExchangerState CreateDisposed();
    }
}
