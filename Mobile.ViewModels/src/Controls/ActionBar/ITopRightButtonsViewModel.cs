/*
 * Disposable, change-notifying holder of the top-right toolbar items, kept in a concrete
 * UIThreadCollection.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Controls.ActionBar
{
	public interface ITopRightButtonsViewModel : INotifyPropertyChanged, IDisposable
	{
		UIThreadCollection<IToolbarItemViewModel> TabToolbarItemViewModelUIThreadCollection { get; }
	}
}
