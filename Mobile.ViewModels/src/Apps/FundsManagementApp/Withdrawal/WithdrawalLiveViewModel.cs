/*
 * Embedded withdrawal screen that passes a newly created withdrawal URL source and the go-back
 * interaction factory to the shared live base, supplying only its analytics id and localized
 * title.
 */
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    [Export(InstanceKind.PerResolve, typeof(IWithdrawalLiveViewModel))]
    public sealed class WithdrawalLiveViewModel : LiveViewModelBase, IWithdrawalLiveViewModel
    {
        public WithdrawalLiveViewModel(IFactory<IWithdrawalUrlValueSource> urlProviderFactory, IFactory<IViewInteraction> goBackViewInteractionFactory)
        : base(urlProviderFactory.Create(), goBackViewInteractionFactory)
        {
        }

        public override string AnalyticScreenId => "EmbeddedWithdrawal";

        public override string Title => MobileStrings.WithdrawalAsVerb;

    }
}
