/*
 * Loads GUI settings over a given communicator, keyed by an immutable simplified name:
 * GetVersionAsync fetches a version string and GetSettingsAsync fetches the settings, each wrapped
 * in a Result and cancellable.
 */
using System;
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Mobile.Domain.CId.Authentication;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    ///  Загрузчик хэша с серверной версией GUI настроек.
    /// </summary>
    public interface IRemoteGuiSettingsLoader
    {
        Task<Result<string>> GetVersionAsync(ICIdCommunicator cIdCommunicator, string immutableSimplifiedName, IPublicCancellationToken cancellationToken);
        Task<Result<GUISettings>> GetSettingsAsync(ICIdCommunicator cIdCommunicator, string immutableSimplifiedName, IPublicCancellationToken cancellationToken);
        /// <summary>
        /// Carries no arguments, so subscribers learn of a failed load but get no error details
        /// from it.
        /// </summary>
        event Action GuiSettingsLoadingFailed;
    }
}
