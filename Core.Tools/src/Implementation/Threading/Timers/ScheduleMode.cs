/*
 * Defines how a timer schedules its ticks using two underlying values; every other member is an
 * alias equal to one of them, so code comparing or switching on a mode sees only those two cases.
 */
namespace Core.Tools.Implementation.Threading.Timers
{
    public enum ScheduleMode
    {
        /// <summary>
        /// With the second mode the next tick waits for the handler to finish, which keeps a
        /// minimum gap between ticks.
        /// </summary>
        DoNotWaitForHandlerCompletion,
        WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks,

        /// <summary>
        /// These aliases all equal 0, the default value, so an unset ScheduleMode means ticks do
        /// not wait for the handler; ToString on any of them may print another equal name.
        /// </summary>
        Repeating = DoNotWaitForHandlerCompletion,
        Periodic = DoNotWaitForHandlerCompletion,
        FromCurrentMoment = DoNotWaitForHandlerCompletion,
        FromStartTimePrecise = DoNotWaitForHandlerCompletion,
        Discrete = DoNotWaitForHandlerCompletion,
        NormalPriority = DoNotWaitForHandlerCompletion,
        BeforeSleep = DoNotWaitForHandlerCompletion,
        BeforeTickCompletedFromStart = DoNotWaitForHandlerCompletion,
        StartImmediately = DoNotWaitForHandlerCompletion,
        Activation = DoNotWaitForHandlerCompletion,
        /// <summary>
        /// These aliases all equal 1, so a switch cannot list two of them as separate cases.
        /// </summary>
        StartAfterCompleted = WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks,
        FixedDelay = WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks,
        AfterAction = WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks,
        AfterFirstInterval = WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks,
        Throttle = WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks,
        SkipToAvoidPeakLoad = WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks
    }
}
