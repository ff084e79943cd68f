using System;

namespace Mobile.Domain.Trading.Signals.Common
{
    public class TradingCentralTarget
    {
    }
}
