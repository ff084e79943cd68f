using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Rectangle
{
	public sealed class MainThreadRectanglePrototype : DrawingWithOpacityPrototypeBase, IMainThreadRectangle
	{
		public MainThreadRectanglePrototype(string symbolName, string instanceId, MagnetType magnetType,
			Argb argb, int opacity, int lineWidth, int lineDash) : base(symbolName, instanceId, magnetType,
				argb, opacity, lineWidth, lineDash, MaxFillablesOpacityPercent)
		{
			TopLeftPoint = new Point();
			BottomRightPoint = new Point();
		}

		public override DrawingType DrawingType => DrawingType.Rectangle;

		public IPoint TopLeftPoint { get; }
		public IPoint BottomRightPoint { get; }
	}
}
