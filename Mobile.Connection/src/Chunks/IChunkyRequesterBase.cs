/*
 * Contract for fetching, through a promise, the chunk items between two stamps; requests must be
 * rangeable over stamps and default-constructible, and responses must be chunk list responses.
 */
using System.Collections.Generic;
using System.Threading;
using Core.Protobuf;
using Core.Protobuf.Common;
using Mobile.Domain.Promises;

namespace Mobile.Connection.Chunks
{
    public interface IChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, in TStamp>
        where TChunk : IId, IStampable<TStamp>
        where TChunkRequest : IRangeable<TStamp>, new()
        where TChunkResponse : IChunkyListResponse<TChunk>
    {
        IPromise<ValuePromiseResult<IEnumerable<TChunk>>> RequestItemsAsync(CancellationToken cancellationToken,
            TStamp @from, TStamp to);
    }
}
