/*
 * A named colour parameter. It exposes its Argb value, the selected colour view model, the colours
 * offered for selection and a command for choosing a custom colour.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public interface IColorRowParameterViewModel : INamedParameterViewModel
    {
        Argb Argb { get; }
        IColorViewModel SelectedColorViewModel { get; }
        IEnumerable<IColorViewModel> SelectableColors { get; }
        IMobileCommand SelectCustomColorCommand { get; }
    }
}
