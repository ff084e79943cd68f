/*
 * Classifies the user's live account for analytics as one of three labels. Get waits for the
 * live-account provider to be ready, then reads its current account. No account gives "noLive", a
 * zero balance gives "0balance", and anything else gives "hasFunds".
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Services.Accounts;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    public interface ILiveAccountAnalyticStringProvider
    {
        Task<string> Get(IPublicCancellationToken publicCancellationToken);
    }

    [Export(typeof(ILiveAccountAnalyticStringProvider))]
    [InstancePerContainer]
    public class LiveAccountAnalyticStringProvider : ILiveAccountAnalyticStringProvider
    {
        private readonly ISwitchToLiveAccountProvider _switchToLiveAccountProvider;

        public LiveAccountAnalyticStringProvider(
            ISwitchToLiveAccountProvider switchToLiveAccountProvider)
        {
            _switchToLiveAccountProvider = switchToLiveAccountProvider;
        }

        public async Task<string> Get(IPublicCancellationToken publicCancellationToken)
        {
            await _switchToLiveAccountProvider.ReadyAsync(publicCancellationToken);
            var liveAccount = _switchToLiveAccountProvider.Get();
            if (liveAccount == null)
            {
                return "noLive";
            }

            // Only an exact zero counts as empty, so a negative balance also yields "hasFunds".
            return liveAccount.Balance == 0 ? "0balance" : "hasFunds";
        }
    }
}
