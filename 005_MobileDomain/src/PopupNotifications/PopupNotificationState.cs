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

        Information
    }
}
