/*
 * A ray prototype that reports DrawingType.RayLine.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Beam.Prototypes
{
	public class MainThreadRayPrototype : MainThreadBeamPrototypeBase, IMainThreadRay
	{
		public MainThreadRayPrototype(string symbolName, string instanceId, MagnetType magnetType, Argb defaultArgb, int defaultLineWidth, int defaultLineDash)
			: base(symbolName, instanceId, magnetType, defaultArgb, defaultLineWidth, defaultLineDash)
		{
			// A ray starts with angle display and infinite extension on, while the trend-line and
			// arrow prototypes leave both false.
			ShowAngle = true;
			ExtendToInfinity = true;
		}

		public override DrawingType DrawingType
		{
			get { return DrawingType.RayLine; }
		}
	}
}
