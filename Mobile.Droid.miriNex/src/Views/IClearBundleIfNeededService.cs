using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>Decides at start whether the saved state of the app's screens is dropped.</summary>
    public interface IClearBundleIfNeededService
    {
        Task Initialize(IPublicCancellationToken cancellationToken);
    }
}
