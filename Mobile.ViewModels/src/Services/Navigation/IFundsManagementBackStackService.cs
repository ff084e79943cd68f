/*
 * Builds, asynchronously and with cancellation, the back-stack configuration for funds management
 * from untyped parameters.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
    public interface IFundsManagementBackStackService
    {
        Task<IBackStackConfiguration> GetAvailableBackStack(object parameters, IPublicCancellationToken publicCancellationToken);
    }
}
