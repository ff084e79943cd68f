namespace Core.Tools.Implementation.Threading.Timers
{
    public enum ScheduleMode
    {
        /// <summary>
        /// With the second mode the next tick waits for the handler to finish, which keeps a
        /// minimum gap between ticks.
        /// </summary>
        DoNotWaitForHandlerCompletion,
        WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks
    }
}
