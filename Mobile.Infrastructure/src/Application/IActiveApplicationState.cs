namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Active while the app is in the foreground and its screen is in use.
    /// </summary>
    public interface IActiveApplicationState : IApplicationState
    {
    }
}
