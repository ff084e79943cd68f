/*
 * Frame shape with dots A, B and C, plus settable line parameters and an Argb color.
 */
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion {

    public interface IThreePointsPolylineFrameShape: IFrameShape {
        IDotShape ADotShape { get; }

        IDotShape BDotShape { get; }

        IDotShape CDotShape { get; }

        LineParameters LineParameters { get; set; }

        /// <summary>
        /// Settable here, unlike the read-only color of the axis anchors.
        /// </summary>
        Argb Argb { get; set; }
    }
}
