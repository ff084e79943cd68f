/*
 * Loads GUI settings sections for a broker name through a communicator the caller supplies,
 * returning them wrapped in a Result.
 */
using Mobile.Domain.CId.Authentication;
using Core.GuiSettings.Model;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.CId.GuiSettings
{
    public interface IGuiSettingsLoader
    {
        Task<Result<IGuiSettingsSectionsProvider>> LoadAsync(
            ICIdCommunicator cIdCommunicator, string immutableSimplifiedBrokerName, IPublicCancellationToken token);
    }
}
