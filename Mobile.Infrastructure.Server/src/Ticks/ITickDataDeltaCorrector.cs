using System.Collections.Generic;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Ticks
{
    public interface ITickDataDeltaCorrector
    {
        /// <summary>
        /// Turns the ticks of one server response into absolute values in place.
        /// </summary>
        void Correct(IList<ProtoTickData> ticks);
    }
}
