/*
 * Holds the screen-side state of a pitchfork drawing: three anchor points plus style settings,
 * registered with the base class as UIThreadDrawingType.Pitchfork. Every property has a public
 * setter, so any of them can be replaced after construction.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Pitchfork;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    /// <summary>
    /// Three-point pitchfork. PitchforkType is not a constructor argument and holds the enum
    /// default until set. Levels starts empty.
    /// </summary>
    public sealed class UIThreadPitchfork
        : UIThreadDrawingBase, IUIThreadPitchfork
    {
        /// <summary>
        /// Each point is stored exactly as passed, with no checks or copying.
        /// </summary>
        public UIThreadPitchfork(string drawingId, string originalDrawingId, IPoint pointA, IPoint pointB, IPoint pointC,
            bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.Pitchfork, isPrototype)
        {
            PointA = pointA;
            PointB = pointB;
            PointC = pointC;
        }

        public PitchforkType PitchforkType { get; set; }
        public IPoint PointA { get; set; }
        public IPoint PointB { get; set; }
        public IPoint PointC { get; set; }
        /// <summary>
        /// Not set by the constructor, so it starts at 0, and no range is enforced here.
        /// </summary>
        public int OpacityPercent { get; set; }
        public UIThreadDrawingLevel[] Levels { get; set; } = Array.Empty<UIThreadDrawingLevel>();
    }
}
