/*
 * Declares an interface whose only member is a Dispose method, with no IDisposable base.
 */
namespace Mobile.Infrastructure.Pushes.Token
{
    public interface IPushTokenReceiver
    {
        void Dispose();
    }
}
