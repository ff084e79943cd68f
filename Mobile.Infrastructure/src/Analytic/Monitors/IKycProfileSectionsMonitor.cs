/*
 * Its only member is a Dispose method; IDisposable is not inherited.
 */
namespace Mobile.Infrastructure.Analytic.Monitors
{
    public interface IKycProfileSectionsMonitor
    {
        void Dispose();
    }
}
