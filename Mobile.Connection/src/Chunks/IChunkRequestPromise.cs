/*
 * A promise that completes with the chunks of a chunked request; chunks carry an id and a stamp,
 * and requests take a stamp range.
 */
using System.Collections.Generic;
using Core.Protobuf;
using Core.Protobuf.Common;
using Mobile.Domain.Promises;

namespace Mobile.Connection.Chunks
{
    public interface IChunkRequestPromise<TChunk, TChunkRequest, TChunkResponse, TStamp> :
        IPromise<ValuePromiseResult<IEnumerable<TChunk>>>
        where TChunk : IId, IStampable<TStamp>
        where TChunkRequest : IRangeable<TStamp>, new()
        where TChunkResponse : IChunkyListResponse<TChunk>
    {
    }
}
