/*
 * Makes a fresh empty chunk request on each call through the parameterless constructor the new()
 * constraint requires.
 */
using Core.Protobuf.Common;

namespace Mobile.Infrastructure.Server.Chunks
{
	public class ChunkyListRequestFactory<TChunkRequest, TStamp> : IChunkyListRequestFactory<TChunkRequest, TStamp> where TChunkRequest: IRangeable<TStamp>, new()
	{
		public TChunkRequest GetRequest()
		{
			return new TChunkRequest();
		}
	}
}
