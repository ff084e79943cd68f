/*
 * Works out the new A and C corners of a text box when one of its handles is dragged. The text
 * model's nine dot handles and its frame are passed to the same two-corner drag calculation that
 * rectangles use. Either corner in the returned pair may be null.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	[Export(InstanceKind.Singleton, typeof(IGetPixelCoordinatesForTextService))]
	public sealed class GetPixelCoordinatesForTextService : IGetPixelCoordinatesForTextService
	{
		public (PixelCoordinates?, PixelCoordinates?) CalculatePixelCoordinates(ITextRenderingModel rectangleRenderingModel, IShape shape,
			PixelCoordinates newCoordinates)
		{
			var m = rectangleRenderingModel;
			return TwoCornersDrag.Calculate(shape, newCoordinates, m.ADotShape.PixelCoordinates, m.CDotShape.PixelCoordinates,
				m.ADotShape, m.A1DotShape, m.BDotShape, m.B1DotShape, m.CDotShape, m.C1DotShape, m.DDotShape, m.D1DotShape,
				m.ODotShape, m.TextFrameShape);
		}
	}
}
