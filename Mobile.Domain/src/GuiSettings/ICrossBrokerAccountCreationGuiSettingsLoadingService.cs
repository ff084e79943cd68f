/*
 * Asynchronously loads cross-broker account creation GUI settings for a simplified name and
 * returns a bool. The load can be cancelled, and Clear clears the settings.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using System.Threading.Tasks;

namespace Mobile.Domain.GuiSettings
{
    public interface ICrossBrokerAccountCreationGuiSettingsLoadingService : IReadyStatusProvider
    {
        Task<bool> LoadAsync(string immutableSimplifiedName, IPublicCancellationToken cancellationToken);

        void Clear();
    }
}
