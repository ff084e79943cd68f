/*
 * An ellipse drawing over an EllipseDrawingJson. It passes a fixed 60 as the base's third
 * argument, the same value the ellipse prototype uses. Points A and B of the JSON are wrapped as
 * the top-left and bottom-right corners.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.Ellipse
{
	public sealed class MainThreadEllipse : MainThreadDrawingWithOpacity<EllipseDrawingJson, FillableDrawingParametersJson>,
		IMainThreadEllipse
	{
		public MainThreadEllipse(EllipseDrawingJson drawingJson, string originalDrawingId) : base(drawingJson, originalDrawingId, 60)
		{
			TopLeftPoint = new PointWithJson(drawingJson.Points.NotNull().PointA.NotNull());
			BottomRightPoint = new PointWithJson(drawingJson.Points.NotNull().PointB.NotNull());
		}

		public IPoint TopLeftPoint { get; }
		public IPoint BottomRightPoint { get; }
	}
}
