using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.Pitchfork
{
	/// <summary>
	/// Andrews, Schiff or modified Schiff pitchfork; the three kinds share their three points and levels.
	/// </summary>
	public sealed class MainThreadPitchfork : MainThreadDrawingWithOpacityAndJsonLevels<MultiplePointsDrawingWithLevelsJson<CommonLineDrawingParametersJson, Drawing3PointsJson>, CommonLineDrawingParametersJson, Drawing3PointsJson>, IMainThreadPitchfork
	{
		public MainThreadPitchfork(MultiplePointsDrawingWithLevelsJson<CommonLineDrawingParametersJson, Drawing3PointsJson> drawingJson, string originalDrawingId, PitchforkType pitchforkType)
			: base(drawingJson, originalDrawingId, MaxFillablesOpacityPercent)
		{
			PitchforkType = pitchforkType;
			PointA = new PointWithJson(drawingJson.Points.NotNull().PointA.NotNull());
			PointB = new PointWithJson(drawingJson.Points.NotNull().PointB.NotNull());
			PointC = new PointWithJson(drawingJson.Points.NotNull().PointC.NotNull());
		}

		public IPoint PointA { get; }
		public IPoint PointB { get; }
		public IPoint PointC { get; }
		public PitchforkType PitchforkType { get; }
	}
}
