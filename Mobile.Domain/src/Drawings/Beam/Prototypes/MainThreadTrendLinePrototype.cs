/*
 * A trend-line prototype that reports DrawingType.TrendLine. Unlike the ray prototype, it leaves
 * ExtendToInfinity and ShowAngle false.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Beam.Prototypes
{
	public class MainThreadTrendLinePrototype : MainThreadBeamPrototypeBase, IMainThreadTrendLine
	{
		public MainThreadTrendLinePrototype(string symbolName, string instanceId, MagnetType magnetType, Argb defaultArgb, int defaultLineWidth, int defaultLineDash) 
			: base(symbolName, instanceId, magnetType, defaultArgb, defaultLineWidth, defaultLineDash)
		{
		}

		public override DrawingType DrawingType
		{
			get { return DrawingType.TrendLine; }
		}
	}
}
