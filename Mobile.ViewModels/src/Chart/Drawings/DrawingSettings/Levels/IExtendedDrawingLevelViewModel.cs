/*
 * Level view model with settable display flag, percentage, line dash, line width and Argb, plus a
 * toggle command; line dash and line width each pair a settable value with read-only minimum,
 * maximum and step size, and nothing here ties the value to that range.
 */
using Core.Binding.Core;
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public interface IExtendedDrawingLevelViewModel : IDrawingLevelViewModel
    {
        bool IsDisplayed { get; set; }

        IMobileCommand ToggleIsDisplayed { get; }
        
        double Percentage { get; set; }
        
        int LineDash { get; set; }

        int MinLineDash { get; }

        int MaxLineDash { get; }

        int LineDashStepSize { get; }
        
        int LineWidth { get; set; }
        
        int MinLineWidth { get; }

        int MaxLineWidth { get; }

        int LineWidthStepSize { get; }
        
        Argb Argb { get; set; }
    }
}
