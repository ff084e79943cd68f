/*
 * Quick-deposit entry that exposes an injected open-quick-deposit command under a localized title
 * and analytics id.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Elronex
{
    [Export(InstanceKind.PerResolve, typeof(ElronexQuickDepositViewModel), typeof(IElronexQuickDepositViewModel))]
    public sealed class ElronexQuickDepositViewModel : ViewModel, IElronexQuickDepositViewModel
    {
        public ElronexQuickDepositViewModel(IOpenQuickDepositCommand openQuickDepositCommand)
        {
            // The command is injected rather than built here, yet Dispose disposes it, so this
            // view model owns it.
            Command = openQuickDepositCommand;
        }

        public string Title => MobileStrings.QuickDeposit;

        public IMobileCommand Command { get; }
        public string AnalyticScreenId => "QuickDeposit";

        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
