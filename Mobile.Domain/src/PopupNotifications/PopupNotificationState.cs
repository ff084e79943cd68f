namespace Mobile.Domain.PopupNotifications
{
    /// <summary>
    /// InProgress is 0 and so the default; Information is last, at 4.
    /// </summary>
    public enum PopupNotificationState
    {
        InProgress,

        Success,

        Error,

        Partial,

        Information,

        // Other names the notifications use for the same states.
        Waiting = InProgress,
        Hidden = Success,
        HasErrors = Error,
        HasWarnings = Partial,
        WaitingCache = Partial,
        ProgressFinished = Information,
        Four = Information
    }
}
