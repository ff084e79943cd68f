namespace Mobile.Infrastructure.Application.States
{
    /// <summary>
    /// Active between the app's EnterForeground and EnterBackground lifecycle events.
    /// </summary>
    public interface IForegroundApplicationState : IApplicationState
    {
    }
}
