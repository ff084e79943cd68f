using System;
using System.Collections.Generic;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Standard.Row;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard
{
    public interface IStandardColorPickerViewModel : IDisposable
    {
        IReadOnlyList<IStandardColorPickerRowViewModel> Rows { get; }

        /// <summary>
        /// Null while no palette color is selected.
        /// </summary>
        Argb? GetSelectedColor();
    }
}
