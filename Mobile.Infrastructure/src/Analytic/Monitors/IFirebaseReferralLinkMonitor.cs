/*
 * Declares only a parameterless Dispose, without inheriting from IDisposable.
 */
namespace Mobile.Infrastructure.Analytic.Monitors
{
    public interface IFirebaseReferralLinkMonitor
    {
        void Dispose();
    }
}
