/*
 * Read-only contract for an anchor on the horizontal axis, exposing its label text, an Argb color,
 * pixel coordinates and an optional anchor kind.
 */
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.AxisAnchors {

    public interface IHorizontalAnchorModel {
        string Text { get; }

        /// <summary>
        /// Gets color.
        /// </summary>
        /// <type>Argb</type>
        Argb Argb { get; }

        PixelCoordinates Coordinates { get; }

        /// <summary>
        /// Nullable, so an anchor may carry no kind at all.
        /// </summary>
        AnchorKind? AnchorKind { get; }
    }
}
