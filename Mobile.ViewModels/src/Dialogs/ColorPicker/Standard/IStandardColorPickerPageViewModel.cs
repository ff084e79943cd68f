/*
 * Navigatable page for picking a color from the standard palette. It has the same parameters,
 * initialization, analytic id and change notification as the custom page. It wraps the standard
 * picker control, offers apply and cancel plus a switch command, and takes an IColorOwner through
 * SetColorOwner.
 */
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Standard;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard
{
	public interface IStandardColorPickerPageViewModel : INavigatableViewModelWithParameter<ColorPickerViewModelParameters>,
	                                                     IInitializableViewModel,
	                                                     IAnalyticIdProvider,
	                                                     INotifyPropertyChanged
	{
		IStandardColorPickerViewModel StandardColorPickerViewModel { get; }

		IMobileCommand ApplyCommand { get; }
		IMobileCommand CancelCommand { get; }

		IMobileCommand SwitchToStandardColorPickerCommand { get; }

		void SetColorOwner(IColorOwner colorOwner);
	}
}
