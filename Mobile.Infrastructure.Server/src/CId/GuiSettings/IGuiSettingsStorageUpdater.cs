/*
 * Applies GUI settings to storage for a given broker name, reporting the outcome as a
 * PromiseResult.
 */
using Mobile.Domain.Promises;
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.CId.GuiSettings
{
    public interface IGuiSettingsStorageUpdater
    {
        Task<PromiseResult> ApplyAsync(string immutableSimplifiedBrokerName, IPublicCancellationToken publicCancellationToken);
    }
}
