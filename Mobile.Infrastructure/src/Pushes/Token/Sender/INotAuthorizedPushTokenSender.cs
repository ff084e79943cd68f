/*
 * Declares an interface whose only member is a Dispose method, with no IDisposable base.
 */
namespace Mobile.Infrastructure.Pushes.Token.Sender
{
    public interface INotAuthorizedPushTokenSender
    {
        void Dispose();
    }
}
