/*
 * Creates the advanced-settings section from account settings, a source of allowed leverage
 * arrays, a default-leverage provider and a storage for the chosen values. All arguments and the
 * result are annotated non-null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.CreateAccount
{
	public interface IAdvancedAccountSettingsViewModelFactory
	{
		[NotNull]
		IAdvancedAccountSettingsViewModel Create(
			[NotNull] ICreateAccountSettings settings,
			[NotNull] IValueSource<int[]> leveragesValueSource,
			[NotNull] ICreateAccountDefaultLeverageProvider createAccountDefaultLeverageProvider,
			[NotNull] ICreateAccountPropertiesStorage propertiesStorage
		);
	}
}
