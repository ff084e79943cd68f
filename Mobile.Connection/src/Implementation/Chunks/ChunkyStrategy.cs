/*
 * Collects a paged list response page by page. Each page's items are stored by id when
 * accumulation is on. While the server reports more pages, the last item's stamp is raised through
 * NeedsToLoadTill so the caller can request the next page. When no more pages exist, or a page's
 * stamps are out of order, the collection is copied, raised through ChunksFinished and cleared.
 * Pages are expected newest first: the first item carries the latest stamp and the last item the
 * earliest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Auxiliary;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Connection.Chunks;

namespace Mobile.Connection.Implementation.Chunks
{
    public class ChunkyStrategy<TChunk, TStamp> : IChunkyStrategy<TChunk, TStamp>
        where TChunk : IId
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChunkyStrategy");
        private static readonly IComparer<TStamp> _stampComparer = Comparer<TStamp>.Default;

        public event Action<TStamp> NeedsToLoadTill;

        public event Action<Dictionary<long, TChunk>> ChunksFinished;
        /// <summary>
        /// Keyed by id, so an item repeated across pages keeps the version from the later page.
        /// </summary>
        private readonly Dictionary<long, TChunk> _collectionInternal = new Dictionary<long, TChunk>();
        private readonly IStampAccessor<TChunk, TStamp> _timestampAccessor;

        public ChunkyStrategy(IStampAccessor<TChunk, TStamp> stampAccessor)
        {
            _timestampAccessor = stampAccessor;
        }

        public void HandleChunkResponse(IChunkyListResponse<TChunk> chunkListResponse, bool accumulateChunks = true)
        {
            var protoItems = chunkListResponse.GetItems();

            // Subclasses adjust the items here, before they are stored.
            CorrectDataBasedOnDelta(protoItems);

            AccumulateIfNeeded(accumulateChunks, protoItems);
            
            if (!chunkListResponse.HasMore)
            {
                RaiseCompletedAndClear();
            }
            else
            {
                if(!TryRequestIfThereIsMore(protoItems))
                {
                    RaiseCompletedAndClear();
                }
            }
        }

        public void Cleanup()
        {
            _collectionInternal.Clear();
        }

        private void RaiseCompletedAndClear()
        {
            // Handlers receive a copy, so the Clear that follows does not empty the dictionary
            // they were given.
            var result = new Dictionary<long, TChunk>(_collectionInternal);
            ChunksFinished.Raise(result);
            _collectionInternal.Clear();
        }

        private bool TryRequestIfThereIsMore(IList<TChunk> protoItems)
        {
            var earliestTimestamp = _timestampAccessor.GetStamp(protoItems.Last());
            var latestTimestamp = _timestampAccessor.GetStamp(protoItems.First());

            _logger.Info("Received chunk of {0}: latest item: {1}, earliest item: {2}", typeof(TChunk), latestTimestamp, earliestTimestamp);

            // Example: first item stamped 200 and last item 100 passes, and the next load goes
            // down to 100. A last item stamped 300 fails, and everything collected so far is
            // finished as it stands.
            if (_stampComparer.Compare(earliestTimestamp, latestTimestamp) > 0)
            {
                _logger.Warn("Invalid chunk of {0}: latest item: {1}, earliest item: {2}", typeof(TChunk), latestTimestamp, earliestTimestamp);
                return false;
            }

            NeedsToLoadTill.Raise(earliestTimestamp);
            return true;
        }

        private void AccumulateIfNeeded(bool accumulateChunks, IEnumerable<TChunk> protoItems)
        {
            if (!accumulateChunks)
                return;

            foreach (var protoItem in protoItems)
            {
                _collectionInternal[protoItem.GetId()] = protoItem;
            }
        }

        /// <summary>
        /// The default makes no change.
        /// </summary>
        protected virtual void CorrectDataBasedOnDelta(IList<TChunk> protoItems)
        {
        }
    }
}
