/*
 * Binds the creation-tracking base to the live account creation controller, so its value is true
 * from a live creation start until that creation succeeds or fails.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Accounts.ValueSources
{
    [Export(InstanceKind.Singleton, typeof(IIsCreatingLiveTradingAccountValueSource))]
    public class IsCreatingLiveTradingAccountValueSource : IsCreatingTradingAccountValueSourceBase, IIsCreatingLiveTradingAccountValueSource
    {
        public IsCreatingLiveTradingAccountValueSource(ICreateLiveTraderAccountController createAccountController)
            : base(createAccountController) { }
    }
}
