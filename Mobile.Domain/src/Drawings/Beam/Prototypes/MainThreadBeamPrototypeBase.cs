/*
 * Base for beam prototypes. It holds two new Point instances as StartPoint and EndPoint.
 * ExtendToInfinity and ShowAngle are plain auto-properties, so unlike in MainThreadBeamBase,
 * setting them raises no notification and writes no JSON.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Beam.Prototypes
{
    public abstract class MainThreadBeamPrototypeBase : MainThreadDrawingWithLinesPrototypeBase, IMainThreadBeam
    {
        protected MainThreadBeamPrototypeBase(string symbolName, string instanceId, MagnetType magnetType, Argb defaultArgb, int defaultLineWidth, int defaultLineDash)
            : base(symbolName, instanceId, magnetType,defaultArgb, defaultLineWidth, defaultLineDash)
        {
            StartPoint = new Point();
            EndPoint = new Point();
        }

        public IPoint StartPoint { get; }
        public IPoint EndPoint { get; }

        /// <summary>
        /// Both flags start false unless a derived constructor sets them.
        /// </summary>
        public bool ExtendToInfinity { get; set; }
        public bool ShowAngle { get; set; }

        public void Rotate(RotationDirection rotationDirection)
        {
        }
    }
}
