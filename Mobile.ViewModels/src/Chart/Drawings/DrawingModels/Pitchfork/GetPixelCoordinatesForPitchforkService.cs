/*
 * Works out new pixel positions for the pitchfork's points A, B and C after one of its shapes is
 * dragged, without changing the model. It has one rule set for an existing drawing and another for
 * a prototype that is still being placed. Shapes are matched by reference against the model's own
 * shapes. A result that is all nulls means the drag changes nothing.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	/// <summary>
	/// A, B and C move alone; D moves B and C together, and the frame moves all three. While the
	/// prototype is placed, the points not yet placed follow the one being dragged.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IGetPixelCoordinatesForPitchforkService))]
	public sealed class GetPixelCoordinatesForPitchforkService : IGetPixelCoordinatesForPitchforkService
	{
		/// <summary>
		/// Returns A, B and C in that order. Dot matches are tested before the null check because
		/// comparing null by reference is harmless.
		/// </summary>
		public (PixelCoordinates? starPix, PixelCoordinates? intermediatePix, PixelCoordinates? endPix) CalculatePixelCoordinates(
			IPitchforkRenderingModel renderingModel, IShape shape, PixelCoordinates newCoordinates)
		{
			var a = renderingModel.ADotShape.PixelCoordinates;
			var b = renderingModel.BDotShape.PixelCoordinates;
			var c = renderingModel.CDotShape.PixelCoordinates;
			if (ReferenceEquals(shape, renderingModel.ADotShape))
			{
				return (newCoordinates, b, c);
			}
			if (ReferenceEquals(shape, renderingModel.BDotShape))
			{
				return (a, newCoordinates, c);
			}
			if (ReferenceEquals(shape, renderingModel.CDotShape))
			{
				return (a, b, newCoordinates);
			}
			// This check must come before CenterPixelCoordinates is read below.
			if (shape == null)
			{
				return (null, null, null);
			}
			// The offset is measured from the dragged shape's current centre. Example: D at (100,
			// 50) dragged to (110, 40) gives dx 10 and dy -10, and B and C each move by that
			// offset.
			var dx = newCoordinates.X - shape.CenterPixelCoordinates.X;
			var dy = newCoordinates.Y - shape.CenterPixelCoordinates.Y;
			if (ReferenceEquals(shape, renderingModel.DDotShape))
			{
				return (a, Shift(b, dx, dy), Shift(c, dx, dy));
			}
			if (ReferenceEquals(shape, renderingModel.PitchforkFrameShape))
			{
				return (Shift(a, dx, dy), Shift(b, dx, dy), Shift(c, dx, dy));
			}
			// Any other shape, such as a level ray, produces no move.
			return (null, null, null);
		}

		/// <summary>
		/// Dragging A collapses B and C onto it, and dragging B moves C with it. D and the frame
		/// are not handled here, so they return nulls.
		/// </summary>
		public (PixelCoordinates? starPix, PixelCoordinates? intermediatePix, PixelCoordinates? endPix) CalculatePixelCoordinatesForPrototype(
			IPitchforkRenderingModel renderingModel, IShape shape, PixelCoordinates newCoordinates)
		{
			if (ReferenceEquals(shape, renderingModel.ADotShape))
			{
				return (newCoordinates, newCoordinates, newCoordinates);
			}
			if (ReferenceEquals(shape, renderingModel.BDotShape))
			{
				return (renderingModel.ADotShape.PixelCoordinates, newCoordinates, newCoordinates);
			}
			if (ReferenceEquals(shape, renderingModel.CDotShape))
			{
				return (renderingModel.ADotShape.PixelCoordinates, renderingModel.BDotShape.PixelCoordinates, newCoordinates);
			}
			return (null, null, null);
		}

		private static PixelCoordinates Shift(PixelCoordinates point, double dx, double dy)
		{
			return new PixelCoordinates(point.X + dx, point.Y + dy);
		}
	}
}
