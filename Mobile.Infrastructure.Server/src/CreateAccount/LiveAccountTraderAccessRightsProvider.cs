using Mobile.Domain.Application.Ready;
using Mobile.Domain.Traders;

namespace Mobile.Infrastructure.Server.CreateAccount
{
    /// <summary>
    /// The trader of a newly created live account owns it, so it gets full access.
    /// </summary>
    public class LiveAccountTraderAccessRightsProvider : ReadyStatusProviderBase, ILiveAccountTraderAccessRightsProvider
    {
        public LiveAccountTraderAccessRightsProvider()
        {
            IsReady = true;
        }

        public TraderAccessRights TraderAccessRights => TraderAccessRights.FullAccess;
    }
}
