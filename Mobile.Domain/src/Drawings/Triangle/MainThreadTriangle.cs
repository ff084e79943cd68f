/*
 * Exposes a triangle drawing's three corner points, each wrapping the matching point from the
 * JSON. Fill opacity is handled by the base class, capped at MaxFillablesOpacityPercent.
 */
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.Domain.Drawings.Triangle
{
	public sealed class MainThreadTriangle : MainThreadDrawingWithOpacity<TriangleDrawingJson, FillableDrawingParametersJson>, IMainThreadTriangle
	{
		public MainThreadTriangle([NotNull] TriangleDrawingJson drawingJson, [NotNull] string originalDrawingId)
			: base(drawingJson, originalDrawingId, MaxFillablesOpacityPercent)
		{
			// The points are wrapped once here, so the get-only properties return the same objects
			// for the drawing's lifetime.
			PointA = new PointWithJson(drawingJson.Points.NotNull().PointA.NotNull());
			PointB = new PointWithJson(drawingJson.Points.NotNull().PointB.NotNull());
			PointC = new PointWithJson(drawingJson.Points.NotNull().PointC.NotNull());
		}

		public IPoint PointA { get; }

		public IPoint PointB { get; }

		public IPoint PointC { get; }
	}
}
