/*
 * Picker state: current and main colors are read-only, while the area point and scale position can
 * be set.
 */
using Core.Tools.Chart;
using Core.Tools.System;
using System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea
{
    public interface IColorAreaViewModel : IDisposable
    {
        Argb CurrentArgb { get; }
        Argb MainArgb { get; }
        Point ColorAreaPosition { get; set; }
        double ColorScalePosition { get; set; }
    }
}
