/*
 * Repositions every shape of an existing rectangle model from new A and C corner pixels, using the
 * same layout as RectangleRenderingModelFactory. The interaction strategy calls it after a move
 * and after transformation changes.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	[ExportAttribute(InstanceKind.SingleInstance, new[] { typeof(ISetPixelCoordinatesForRectangleShapesService) })]
	public sealed class SetPixelCoordinatesForRectangleShapesService :
		ISetPixelCoordinatesForRectangleShapesService
	{
		public void SetPixelCoordinatesForPoints(IRectangleRenderingModel rectangleRenderingModel,
			PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates)
		{
			// Shapes get new coordinates but are not replaced, so their IsSelected state survives
			// a move. For A=(0,0), C=(40,10) this gives B=(0,10), D=(40,0), O=(20,5).
			var bPixelCoordinates = new PixelCoordinates(aPixelCoordinates.X, cPixelCoordinates.Y);
			var dPixelCoordinates = new PixelCoordinates(cPixelCoordinates.X, aPixelCoordinates.Y);
			var a1PixelCoordinates = (aPixelCoordinates + bPixelCoordinates) / 2;
			var b1PixelCoordinates = (bPixelCoordinates + cPixelCoordinates) / 2;
			var c1PixelCoordinates = (cPixelCoordinates + dPixelCoordinates) / 2;
			var d1PixelCoordinates = (dPixelCoordinates + aPixelCoordinates) / 2;
			rectangleRenderingModel.ADotShape.PixelCoordinates = aPixelCoordinates;//a
			rectangleRenderingModel.A1DotShape.PixelCoordinates = a1PixelCoordinates;//a1
			rectangleRenderingModel.BDotShape.PixelCoordinates = bPixelCoordinates;//b
			rectangleRenderingModel.B1DotShape.PixelCoordinates = b1PixelCoordinates;//b1
			rectangleRenderingModel.CDotShape.PixelCoordinates = cPixelCoordinates;//c
			rectangleRenderingModel.C1DotShape.PixelCoordinates = c1PixelCoordinates;//c1
			rectangleRenderingModel.DDotShape.PixelCoordinates = dPixelCoordinates;//d
			rectangleRenderingModel.D1DotShape.PixelCoordinates = d1PixelCoordinates;//d1
			rectangleRenderingModel.ODotShape.PixelCoordinates = (aPixelCoordinates + cPixelCoordinates) / 2;//o
			// The frame stores only the two defining corners.
			rectangleRenderingModel.RectangleFrameShape.APixelCoordinates = aPixelCoordinates;
			rectangleRenderingModel.RectangleFrameShape.CPixelCoordinates = cPixelCoordinates;
		}
	}
}
