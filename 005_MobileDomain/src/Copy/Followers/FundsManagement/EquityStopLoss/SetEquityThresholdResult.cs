using System;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public class SetEquityThresholdResult
    {
    }
}
