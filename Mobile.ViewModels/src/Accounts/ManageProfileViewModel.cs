/*
 * Backs the manage-profile screen with five commands: credentials, the one named
 * ManagePellaroCommand, sessions and notifications come from the manage-account command factory,
 * while the delete-account command is injected ready-made. The view model owns them all, and
 * Dispose disposes each of the five, including the injected delete command. Title and the
 * analytics screen id are fixed values.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.ManageAccount;

namespace Mobile.ViewModels.Accounts
{
	[Export(InstanceKind.PerDependency, typeof(ManageProfileViewModel), typeof(IManageProfileViewModel))]
	public sealed class ManageProfileViewModel : ViewModel, IManageProfileViewModel
	{
		public ManageProfileViewModel(IManageAccountCommandFactory manageAccountCommandFactory, IDeleteAccountCommand deleteAccountCommand)
		{
			ManageCredentialsCommand = manageAccountCommandFactory.CreateManageCredentialsCommand();
			ManagePellaroCommand = manageAccountCommandFactory.CreateManagePellaroCommand();
			ManageSessionsCommand = manageAccountCommandFactory.CreateManageSessionsCommand();
			DeleteAccountCommand = deleteAccountCommand;
			NotificationsCommand = manageAccountCommandFactory.CreateNotificationsCommand();
		}

		public Core.Binding.Core.IMobileCommand NotificationsCommand { get; }

		public Core.Binding.Core.IMobileCommand ManageCredentialsCommand { get; }

		public Core.Binding.Core.IMobileCommand ManagePellaroCommand { get; }

		public Core.Binding.Core.IMobileCommand ManageSessionsCommand { get; }

		public Core.Binding.Core.IMobileCommand DeleteAccountCommand { get; }

		public string Title => MobileStrings.ManageProfile;

		public string AnalyticScreenId => "ManageAccounts";

		public void Dispose()
		{
			ManageCredentialsCommand.Dispose();
			ManagePellaroCommand.Dispose();
			ManageSessionsCommand.Dispose();
			NotificationsCommand.Dispose();
			DeleteAccountCommand.Dispose();
		}
	}
}
