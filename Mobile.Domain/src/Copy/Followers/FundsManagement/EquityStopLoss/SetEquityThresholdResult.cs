using System;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    /// <summary>
    /// The outcome of setting or removing an equity stop loss, with the threshold that was asked
    /// for (null for a removal).
    /// </summary>
    public class SetEquityThresholdResult
    {
        public SetEquityThresholdResult(SetEquityThresholdResultCode code, decimal? equityThreshold)
        {
            Code = code;
            EquityThreshold = equityThreshold;
        }

        public SetEquityThresholdResultCode Code { get; }

        public decimal? EquityThreshold { get; }
    }
}
