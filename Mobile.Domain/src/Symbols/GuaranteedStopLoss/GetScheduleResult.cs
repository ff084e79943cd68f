/*
 * A promise result for a schedule request. The schedule constructor marks success and the error
 * constructor marks failure, so only one of Schedule and Error is set and the other stays null.
 */
using System;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.GuaranteedStopLoss
{
    /// <summary>The loaded schedule, or the error of a failed request.</summary>
    public class GetScheduleResult : PromiseResult
    {
        public GetScheduleResult(GslSchedule schedule) : base(true)
        {
            Schedule = schedule;
        }

        public GetScheduleResult(Error error) : base(false)
        {
            Error = error;
        }

        public GslSchedule Schedule { get; }

        public Error Error { get; }
    }
}
