/*
 * Converts protobuf renko bid messages, and the initial quote of a get-renko response, into domain
 * chart quotes.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
    public interface IProtoRenkoBidTranslator
    {
        ChartQuote Translate(ProtoRenkoBid protoRenkoBid);
        ChartQuote TranslateInitialQuote(ProtoGetRenkoRes protoGetRenkoRes);
    }
}
