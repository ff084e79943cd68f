/*
 * A channel prototype with no JSON behind it. It starts with two new points and a Distance of 0.
 * Distance, ExtendToInfinity and ShowAngle are plain auto-properties, so setting them raises no
 * notification, unlike in MainThreadEquidistantPriceChannel. It reports
 * DrawingType.EquidistantChannel.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
	public sealed class MainThreadEquidistantPriceChannelPrototype : MainThreadDrawingWithLinesPrototypeBase,
		IMainThreadEquidistantPriceChannel
	{
		public MainThreadEquidistantPriceChannelPrototype(string symbolName, string instanceId, MagnetType magnetType, Argb defaultArgb, int defaultLineWidth, int defaultLineDash)
			: base(symbolName, instanceId, magnetType, defaultArgb, defaultLineWidth, defaultLineDash)
		{
			StartPoint = new Point();
			EndPoint = new Point();
			Distance = 0;
		}

		public override DrawingType DrawingType
		{
			get { return DrawingType.EquidistantChannel; }
		}

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }

		public double Distance { get; set; }

		public bool ExtendToInfinity { get; set; }
		public bool ShowAngle { get; set; }

		public void Rotate(RotationDirection rotationDirection)
		{
		}
	}
}
