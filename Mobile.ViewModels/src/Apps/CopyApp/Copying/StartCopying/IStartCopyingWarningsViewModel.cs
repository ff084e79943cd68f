/*
 * Holds the start-copying warnings as warning row view models in a UI-thread collection, with
 * property-change notification and disposal.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public interface IStartCopyingWarningsViewModel : IViewModel, INotifyPropertyChanged, IDisposable
	{
		IUIThreadCollection<IWarningViewModel> WarningViewModels { get; }
	}
}
