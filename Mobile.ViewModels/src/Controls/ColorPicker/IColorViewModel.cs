/*
 * Selectable color swatch with its color, a select command, a selection flag and an event that
 * passes the swatch itself when it is selected.
 */
using Core.Binding.Core;
using Core.Tools.System;
using System;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public interface IColorViewModel : IDisposable
    {
        Argb Argb { get; set; }
        IMobileCommand SelectCommand { get; }
        bool IsSelected { get; set; }
        event Action<IColorViewModel> WasSelected;
    }
}
