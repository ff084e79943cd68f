/*
 * One palette row of color view models, disposed together with the row.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard.Row
{
    public interface IStandardColorPickerRowViewModel : IDisposable
    {
        IReadOnlyList<IColorViewModel> Colors { get; }
    }
}
