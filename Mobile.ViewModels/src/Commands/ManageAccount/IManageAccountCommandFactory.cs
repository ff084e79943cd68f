/*
 * Creates account management commands; only the sessions command takes an extra action, which is
 * optional and null by default.
 */
using System;

namespace Mobile.ViewModels.Commands.ManageAccount
{
	public interface IManageAccountCommandFactory
	{
		IManageAccountCommand CreateManageCredentialsCommand();
		IManageAccountCommand CreateManagePellaroCommand();
		IManageAccountCommand CreateManageSessionsCommand(Action additionalAction = null);
		IManageAccountCommand CreateNotificationsCommand();
	}
}
