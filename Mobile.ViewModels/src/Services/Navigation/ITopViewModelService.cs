/*
 * Reports the top view model in several forms: the top navigatable view model and its type, the
 * same two ignoring dialogs, the main-thread current tab, and the tab or view model as
 * INotifyPropertyChanged, both with and without dialogs. Each of the seven properties has its own
 * change event.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface ITopViewModelService
	{
		Type TypeOfNavigatableViewModel { get; }
		INavigatableViewModel NavigatableViewModel { get; }
		Type TypeOfNavigatableViewModelExceptDialogs { get; }
		INavigatableViewModel NavigatableViewModelExceptDialogs { get; }
		ITabViewModel MainThreadCurrentTabViewModel { get; }
		INotifyPropertyChanged TabOrNavigatableViewModel { get; }
		INotifyPropertyChanged TabOrNavigatableViewModelExceptDialogs { get; }
		
		event Action TypeOfNavigatableViewModelChanged;
		event Action NavigatableViewModelChanged;
		event Action TypeOfNavigatableViewModelExceptDialogsChanged;
		event Action NavigatableViewModelExceptDialogsChanged;
		event Action MainThreadCurrentTabViewModelChanged;
		/// <summary>
		/// Unlike the other events, this one passes two object arguments.
		/// </summary>
		event Action<object, object> TabOrNavigatableViewModelChanged;
		event Action TabOrNavigatableViewModelExceptDialogsChanged;
	}
}
