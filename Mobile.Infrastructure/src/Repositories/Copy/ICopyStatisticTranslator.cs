/*
 * Translates one protobuf trader statistics message into an ISymbolDayStatistic.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Infrastructure.Server.Statistic;

namespace Mobile.Infrastructure.Repositories.Copy
{
    public interface ICopyStatisticTranslator
    {
        ISymbolDayStatistic Translate(ProtoJMTraderStatistics protoJMTraderStatistics);
    }
}
