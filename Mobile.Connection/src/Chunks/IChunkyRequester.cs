/*
 * A chunked requester interface that adds nothing to its base and repeats the same chunk, request,
 * response and stamp constraints.
 */
using Core.Protobuf;
using Core.Protobuf.Common;

namespace Mobile.Connection.Chunks
{
    public interface IChunkyRequester<TChunk, TChunkRequest, TChunkResponse, in TStamp> :
        IChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, TStamp>
        where TChunk : IId, IStampable<TStamp>
        where TChunkRequest : IRangeable<TStamp>, new()
        where TChunkResponse : IChunkyListResponse<TChunk>
    {
    }
}
