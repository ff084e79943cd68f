/*
 * Closed pair of download outcomes, so callers branch on Success or Failure by type; only Success
 * carries data.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Trading.Signals.TradingCentral
{
    /// <summary>Outcome of a target download: Success with the loaded data, or Failure.</summary>
    public abstract class TradingCentralTargetDownloadResult
    {
        public sealed class Success : TradingCentralTargetDownloadResult
        {
            public Success(IReadOnlyCollection<ITradingCentralTargetData> data)
            {
                Data = data;
            }

            public IReadOnlyCollection<ITradingCentralTargetData> Data { get; }
        }

        /// <summary>
        /// Carries nothing, so this object cannot tell a caller why the download failed.
        /// </summary>
        public sealed class Failure : TradingCentralTargetDownloadResult
        {
        }
    }
}
