using System;

namespace Mobile.Domain.Trading.Signals.TradingCentral
{
    public enum TradingCentralTargetDownloadResult
    {
        Success,
    }
}
