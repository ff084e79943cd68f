using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.Rectangle
{
	public sealed class MainThreadRectangle : MainThreadDrawingWithOpacity<RectangleDrawingJson, FillableDrawingParametersJson>,
		IMainThreadRectangle
	{
		/// <summary>
		/// PointA becomes the top-left corner and PointB the bottom-right.
		/// </summary>
		public MainThreadRectangle(RectangleDrawingJson drawingJson, string originalDrawingId) : base(drawingJson, originalDrawingId, MaxFillablesOpacityPercent)
		{
			TopLeftPoint = new PointWithJson(drawingJson.Points.NotNull().PointA.NotNull());
			BottomRightPoint = new PointWithJson(drawingJson.Points.NotNull().PointB.NotNull());
		}

		public IPoint TopLeftPoint { get; }
		public IPoint BottomRightPoint { get; }
	}
}
