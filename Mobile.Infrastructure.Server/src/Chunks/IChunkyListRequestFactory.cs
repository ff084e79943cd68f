using Core.Protobuf.Common;

namespace Mobile.Infrastructure.Server.Chunks
{
    /// <summary>
    /// Factory wrapping some <see cref="IRangeable{TStamp}"/> object.
    /// Factory is used by controller that is iterating for a range, but delegating a request call to factory.
    /// </summary>
    /// <typeparam name="TChunkRequest">Request object that is supply for every range iteration.</typeparam>
    /// <typeparam name="TStamp">Range counting type. Typical values: int, long, double or decimal.</typeparam>
    public interface IChunkyListRequestFactory<out TChunkRequest, TStamp> where TChunkRequest : IRangeable<TStamp>, new()
    {
        /// <summary>
        /// The out variance lets a factory of a derived request type stand in where a factory of a
        /// base request type is expected.
        /// </summary>
        TChunkRequest GetRequest();
    }
}
