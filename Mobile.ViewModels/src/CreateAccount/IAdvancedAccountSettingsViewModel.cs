/*
 * Expandable advanced-settings section of an account form that pairs each option list (leverage,
 * account arrangement) with a settable selection and adds a swap-free switch. Visibility,
 * enablement and expansion have no setters, so callers cannot change them through this interface.
 * ValueChanged carries no data, so listeners must reread the properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.Domain.Account;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.CreateAccount
{
	public interface IAdvancedAccountSettingsViewModel : INotifyPropertyChanged, IDisposable
	{
		IEnumerable<LeverageViewModel> Leverages { get; }
		LeverageViewModel Leverage { get; set; }

		IEnumerable<IListOptionViewModelWithValue<AccountArrangementType>> AccountArrangements { get; }
		IListOptionViewModelWithValue<AccountArrangementType> SelectedAccountArrangementType { get; set; }
		bool IsAccountArrangementTypeVisible { get; }

		bool IsSwapFree { get; set; }
		bool IsSwapFreeEnabled { get; }

		bool IsExpanded { get; }

		IMobileCommand ToggleIsExpandedCommand { get; }
		IMobileCommand SelectAccountArrangementTypeCommand { get; }

		event Action ValueChanged;
	}
}
