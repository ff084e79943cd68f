/*
 * Converts protobuf renko data into ChartQuote values for the renko aggregator. Both each bid and
 * the response's start point become a quote whose time comes from a millisecond Unix timestamp and
 * whose bid is the server price converted to decimal and then to double, with no ask and marked as
 * trusted server time.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
    [Export(InstanceKind.Singleton, new[] { typeof(IProtoRenkoBidTranslator) })]
    public class ProtoRenkoBidTranslator : IProtoRenkoBidTranslator
    {
        #region Methods

        public ChartQuote Translate(ProtoRenkoBid protoRenkoBid)
        {
            var communicationTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoRenkoBid.Timestamp);
            var quote = protoRenkoBid.Price.ToDecimalFromServerQuote();

            return new ChartQuote(communicationTime, (double)quote, null, true);
        }

        public ChartQuote TranslateInitialQuote(ProtoGetRenkoRes protoGetRenkoRes)
        {
            var communicationTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoGetRenkoRes.StartTimestamp);
            var quote = protoGetRenkoRes.StartPrice.ToDecimalFromServerQuote();

            return new ChartQuote(communicationTime, (double)quote, null, true);
        }

        #endregion
    }
}
