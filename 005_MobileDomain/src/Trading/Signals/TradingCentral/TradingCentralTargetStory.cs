using System;

namespace Mobile.Domain.Trading.Signals.TradingCentral
{
    public class TradingCentralTargetStory
    {
    }
}
