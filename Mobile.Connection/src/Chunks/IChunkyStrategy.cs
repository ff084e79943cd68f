/*
 * Contract for handling chunk list responses, reporting by event the stamp to load up to and the
 * finished chunks keyed by long.
 */
using System;
using System.Collections.Generic;
using Core.Protobuf;
using Core.Protobuf.Common;

namespace Mobile.Connection.Chunks
{
    public interface IChunkyStrategy<TChunk, TStamp> where TChunk : IId
    {
        void HandleChunkResponse(IChunkyListResponse<TChunk> chunkListResponse, bool accumulateChunks = true);

        event Action<TStamp> NeedsToLoadTill;

        event Action<Dictionary<long, TChunk>> ChunksFinished;

        void Cleanup();
    }
}
