/*
 * An ellipse prototype with no JSON behind it. It takes the caller's colour, opacity, width and
 * dash, passes the same 60 as MainThreadEllipse to its base, starts with two new corner points and
 * reports DrawingType.Ellipse.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Ellipse
{
	public sealed class MainThreadEllipsePrototype : DrawingWithOpacityPrototypeBase, IMainThreadEllipse
	{
		public MainThreadEllipsePrototype(string symbolName, string instanceId, MagnetType magnetType,
			Argb argb, int opacity, int lineWidth, int lineDash) : base(symbolName, instanceId, magnetType,
				argb, opacity, lineWidth, lineDash, 60)
		{
			TopLeftPoint = new Point();
			BottomRightPoint = new Point();
		}

		public override DrawingType DrawingType
		{
			get { return DrawingType.Ellipse; }
		}

		public IPoint TopLeftPoint { get; }
		public IPoint BottomRightPoint { get; }
	}
}
