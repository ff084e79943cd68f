/*
 * Embedded deposit screen that passes a freshly created deposits URL source and the go-back
 * interaction factory to the shared live base, adding only its analytics id and localized title.
 */
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.PerResolve, typeof(IDepositLiveViewModel))]
    public sealed class DepositLiveViewModel : LiveViewModelBase, IDepositLiveViewModel
    {
        public DepositLiveViewModel(IFactory<IDepositsUrlValueSource> urlProviderFactory, IFactory<IViewInteraction> goBackViewInteractionFactory)
            : base(urlProviderFactory.Create(), goBackViewInteractionFactory)
        {
        }

        public override string AnalyticScreenId => "EmbeddedDeposit";

        public override string Title => MobileStrings.DepositAsVerb;
    }
}
