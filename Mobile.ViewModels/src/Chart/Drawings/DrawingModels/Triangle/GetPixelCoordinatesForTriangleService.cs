/*
 * Works out where a triangle's three corners go after a drag, without changing the model; the
 * callers apply the result. A null triple means the method does not move that shape.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	/// <summary>
	/// A corner dot moves alone; the frame moves all three corners by the same offset. While the
	/// prototype is placed, the points not yet placed follow the one being dragged.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IGetPixelCoordinatesForTriangleService))]
	public sealed class GetPixelCoordinatesForTriangleService : IGetPixelCoordinatesForTriangleService
	{
		/// <summary>
		/// Corners that do not change are returned as read, so the caller can write all three back
		/// in one step.
		/// </summary>
		public (PixelCoordinates?, PixelCoordinates?, PixelCoordinates?) CalculatePixelCoordinates(ITriangleRenderingModel renderingModel,
			IShape shape, PixelCoordinates newCoordinates)
		{
			var a = renderingModel.DotAShape.PixelCoordinates;
			var b = renderingModel.DotBShape.PixelCoordinates;
			var c = renderingModel.DotCShape.PixelCoordinates;
			if (ReferenceEquals(shape, renderingModel.DotAShape))
			{
				return (newCoordinates, b, c);
			}
			if (ReferenceEquals(shape, renderingModel.DotBShape))
			{
				return (a, newCoordinates, c);
			}
			if (ReferenceEquals(shape, renderingModel.DotCShape))
			{
				return (a, b, newCoordinates);
			}
			// The frame moves every corner by the offset of its center. A center at (30, 30)
			// dragged to (40, 20) moves a corner at (0, 0) to (10, -10).
			if (shape != null && ReferenceEquals(shape, renderingModel.TriangleFrameShape))
			{
				var center = shape.CenterPixelCoordinates;
				var dx = newCoordinates.X - center.X;
				var dy = newCoordinates.Y - center.Y;
				return (new PixelCoordinates(a.X + dx, a.Y + dy), new PixelCoordinates(b.X + dx, b.Y + dy),
					new PixelCoordinates(c.X + dx, c.Y + dy));
			}
			return (null, null, null);
		}

		public (PixelCoordinates?, PixelCoordinates?, PixelCoordinates?) CalculatePixelCoordinatesForPrototype(
			ITriangleRenderingModel renderingModel, IShape shape, PixelCoordinates newCoordinates)
		{
			var a = renderingModel.DotAShape.PixelCoordinates;
			var b = renderingModel.DotBShape.PixelCoordinates;
			if (ReferenceEquals(shape, renderingModel.DotAShape))
			{
				// While A is placed, the other corners sit on A; while B is placed, C follows it.
				// With A at (10, 10), moving B to (50, 60) gives (10, 10), (50, 60), (50, 60).
				return (newCoordinates, newCoordinates, newCoordinates);
			}
			if (ReferenceEquals(shape, renderingModel.DotBShape))
			{
				return (a, newCoordinates, newCoordinates);
			}
			if (ReferenceEquals(shape, renderingModel.DotCShape))
			{
				return (a, b, newCoordinates);
			}
			// The frame is not handled here, so dragging it during placement yields nulls.
			return (null, null, null);
		}
	}
}
