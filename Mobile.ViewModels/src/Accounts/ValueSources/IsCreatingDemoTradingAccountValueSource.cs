/*
 * Binds the creation-tracking base to the demo account creation controller, so its value is true
 * from a demo creation start until that creation succeeds or fails.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Accounts.ValueSources
{
    [Export(InstanceKind.Singleton, typeof(IIsCreatingDemoTradingAccountValueSource))]
    public class IsCreatingDemoTradingAccountValueSource : IsCreatingTradingAccountValueSourceBase, IIsCreatingDemoTradingAccountValueSource
    {
        public IsCreatingDemoTradingAccountValueSource(ICreateDemoTraderAccountController createAccountController)
            : base(createAccountController) { }
    }
}
