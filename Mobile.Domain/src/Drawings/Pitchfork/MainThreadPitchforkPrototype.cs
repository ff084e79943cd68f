using Core.Tools.System;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.Pitchfork
{
	public sealed class MainThreadPitchforkPrototype : DrawingWithOpacityAndLevelsPrototypeBase, IMainThreadPitchfork
	{
		public MainThreadPitchforkPrototype(string symbolName, string instanceId, MagnetType magnetType, Argb argb, int opacity, int lineWidth, int lineDash,
			IDrawingLevel[] levels, PitchforkType pitchforkType)
			: base(symbolName, instanceId, magnetType, argb, opacity, lineWidth, lineDash, MaxFillablesOpacityPercent, levels)
		{
			PitchforkType = pitchforkType;
			PointA = new Point();
			PointB = new Point();
			PointC = new Point();
		}

		public override DrawingType DrawingType
		{
			get
			{
				switch (PitchforkType)
				{
					case PitchforkType.Schiff:
						return DrawingType.SchiffPitchfork;
					case PitchforkType.ModifiedSchiff:
						return DrawingType.ModifiedSchiffPitchfork;
					default:
						return DrawingType.AndrewsPitchfork;
				}
			}
		}

		public IPoint PointA { get; }
		public IPoint PointB { get; }
		public IPoint PointC { get; }
		public PitchforkType PitchforkType { get; }
	}
}
