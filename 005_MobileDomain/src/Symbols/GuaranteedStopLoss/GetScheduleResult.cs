using System;

namespace Mobile.Domain.Symbols.GuaranteedStopLoss
{
    public class GetScheduleResult
    {
    }
}
