using System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    public interface ICustomColorPickerViewModel : IDisposable
    {
        IColorAreaViewModel ColorAreaViewModel { get; }

        /// <summary>
        /// Stores the current color among the recently picked custom colors.
        /// </summary>
        void PersistPalette();
    }
}
