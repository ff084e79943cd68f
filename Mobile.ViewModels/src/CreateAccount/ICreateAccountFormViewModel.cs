/*
 * Shared contract for the demo and live account forms: a currency choice, the advanced settings
 * section, a summary text and the submit command, with validation and change notification.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount
{
	public interface ICreateAccountFormViewModel : IViewModelWithValidation, INotifyPropertyChanged
	{
		IMobileCommand CreateAccountCommand { get; }

		IEnumerable<string> Currencies { get; }
		string Currency { get; set; }
		IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }

		string Summary { get; }
	}
}
