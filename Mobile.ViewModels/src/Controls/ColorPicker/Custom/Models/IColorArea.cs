using Core.Tools.Chart;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    /// <summary>
    /// The custom picker's state: a position on the color scale and a point in the shade area,
    /// with the main (scale) color and the current (picked) color they give.
    /// </summary>
    public interface IColorArea
    {
        IColorScale ColorScale { get; }
        Argb MainArgb { get; }
        Argb CurrentArgb { get; }
        double ColorScalePosition { get; }
        Point ColorAreaPosition { get; }

        void SetColor(in Argb argb);

        void SetPosition(double colorScalePosition, Point colorAreaPosition);
    }
}
