/*
 * Turns one server tick into a domain tick: the millisecond Unix timestamp becomes a DateTime, and
 * the server quote is converted to a decimal price by the quote extension.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.TickData;
using ITickData = Mobile.Domain.TickData.ITickData;

namespace Mobile.Infrastructure.Server.ChartSource.Ticks
{
    [Export(InstanceKind.SingleInstance, typeof(ITickDataTranslator))]
    public class TickDataTranslator : ITickDataTranslator
    {
        public ITickData ToDomain(ITickDataInServerFormat protoObject)
        {
            return new TickData
            {
                DateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.Timestamp),
                Tick = protoObject.Tick.ToDecimalFromServerQuote()
            };
        }
    }
}
