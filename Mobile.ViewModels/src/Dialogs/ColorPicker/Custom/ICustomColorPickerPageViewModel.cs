/*
 * Navigatable page for picking a custom color. It receives picker parameters on navigation, is
 * initialized, reports an analytic id and notifies property changes. It wraps the custom picker
 * control and offers apply, cancel and a switch to the standard picker. SetColorOwner supplies the
 * IColorOwner, whose SetColorThreadSafe can receive a color.
 */
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Custom
{
	public interface ICustomColorPickerPageViewModel : INavigatableViewModelWithParameter<ColorPickerViewModelParameters>,
	                                                   IInitializableViewModel,
	                                                   IAnalyticIdProvider,
	                                                   INotifyPropertyChanged
	{
		ICustomColorPickerViewModel CustomColorPickerViewModel { get; }

		IMobileCommand ApplyCommand { get; }
		IMobileCommand CancelCommand { get; }

		IMobileCommand SwitchToStandardColorPickerCommand { get; }

		void SetColorOwner(IColorOwner colorOwner);
	}
}
