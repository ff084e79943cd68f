using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.ChartFrames;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class TickBarPeriodExtensions
    {
        /// <summary>
        /// The server period of a tick bar has the bar's tick count as its value, e.g. Ticks25 is 25.
        /// </summary>
        public static ProtoTickbarPeriod ToProto(this TickBarVolume tickBarVolume)
        {
            if (!Enum.IsDefined(typeof(TickBarVolume), tickBarVolume))
            {
                throw new ArgumentOutOfRangeException(nameof(tickBarVolume), tickBarVolume + " not supported");
            }

            return (ProtoTickbarPeriod)(int)tickBarVolume;
        }
    }
}
