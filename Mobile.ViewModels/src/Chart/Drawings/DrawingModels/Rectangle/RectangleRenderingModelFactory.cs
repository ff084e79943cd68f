/*
 * Builds a rectangle rendering model from a drawing and its two opposite corner pixels A and C.
 * The other corners, edge midpoints and centre are derived with the same formulas that
 * SetPixelCoordinatesForRectangleShapesService applies on later moves. A layout change here needs
 * the same change there.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	[ExportAttribute(InstanceKind.SingleInstance, "Chart", new[] { typeof(IRectangleRenderingModelFactory) })]
	public sealed class RectangleRenderingModelFactory : IRectangleRenderingModelFactory
	{
		private readonly ILineParametersFactory _lineParametersFactory;

		public RectangleRenderingModelFactory(ILineParametersFactory lineParametersFactory)
		{
			_lineParametersFactory = lineParametersFactory;
		}

		public IRectangleRenderingModel Create(UIThreadDrawings.IUIThreadRectangle uiThreadRectangle, 
			PixelCoordinates aPixelCoordinates,
			PixelCoordinates cPixelCoordinates)
		{
			// B takes A's X and C's Y, and D takes the reverse. For A=(10,20), C=(50,80) this
			// gives B=(10,80), D=(50,20), A1=(10,50), B1=(30,80), C1=(50,50), D1=(30,20),
			// O=(30,50).
			var bPixelCoordinates = new PixelCoordinates(aPixelCoordinates.X, cPixelCoordinates.Y);
			var dPixelCoordinates = new PixelCoordinates(cPixelCoordinates.X, aPixelCoordinates.Y);
			var a1PixelCoordinates = (aPixelCoordinates + bPixelCoordinates) / 2;
			var b1PixelCoordinates = (bPixelCoordinates + cPixelCoordinates) / 2;
			var c1PixelCoordinates = (cPixelCoordinates + dPixelCoordinates) / 2;
			var d1PixelCoordinates = (dPixelCoordinates + aPixelCoordinates) / 2;
			var oPixelCoordinates = (aPixelCoordinates + cPixelCoordinates) / 2;
			// Dots are positional in the order A, A1, B, B1, C, C1, D, D1, O, and swapping two
			// binds a dot to the wrong property. A1 and C1 lie on the vertical edges and move only
			// horizontally. B1 and D1 lie on the horizontal edges and move only vertically. The
			// corners and O move freely.
			return new RectangleRenderingModel(
				uiThreadRectangle.DrawingId,
				new RectangleFrameShape(aPixelCoordinates, cPixelCoordinates,
					ShapeMovingInteractionKind.MoveVerticallyAndHorizontally,
					new TappedInRectangleBorderService(),
					_lineParametersFactory.CreateFromDrawing(uiThreadRectangle)),
				new DotShape(aPixelCoordinates,
					ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(a1PixelCoordinates,
					ShapeMovingInteractionKind.MoveHorizontally,
					AnchorKind.OnlyHorizontal),
				new DotShape(bPixelCoordinates,
					ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(b1PixelCoordinates,
					ShapeMovingInteractionKind.MoveVertically,
					AnchorKind.OnlyVertical),
				new DotShape(cPixelCoordinates,
					ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(c1PixelCoordinates,
					ShapeMovingInteractionKind.MoveHorizontally,
					AnchorKind.OnlyHorizontal),
				new DotShape(dPixelCoordinates,
					ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(d1PixelCoordinates,
					ShapeMovingInteractionKind.MoveVertically,
					AnchorKind.OnlyVertical),
				new DotShape(oPixelCoordinates,
					ShapeMovingInteractionKind.MoveVerticallyAndHorizontally));
		}
	}
}
