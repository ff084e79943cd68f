/*
 * Fetches available funds information for a trader login and a plant id, cancellable through the
 * public token type.
 */
using System.Threading.Tasks;

using Core.Tools.Cancellation;

using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Services.Copy
{
    public interface IAvailableFundsService
    {
        /// <summary>
        /// The boolean selects whether unrealized fees for a sub-account are included in the
        /// result.
        /// </summary>
        Task<AvailableFundsInfo> GetAvailableFundsAsync(long traderLogin,
                                                        string plantId,
                                                        bool returnUnrealizedFeesForSubAccount,
                                                        IPublicCancellationToken cancellationToken);
    }
}
