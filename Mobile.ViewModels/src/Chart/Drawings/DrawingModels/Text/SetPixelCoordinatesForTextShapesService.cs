using Core.Container.Attributes;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	[ExportAttribute(InstanceKind.SingleInstance, new[] { typeof(ISetPixelCoordinatesForTextShapesService) })]
	public sealed class SetPixelCoordinatesForTextShapesService :
		ISetPixelCoordinatesForTextShapesService
	{
		// Repositions an existing model in place with the same geometry the text factory uses. The two
		// must stay in step, or handles will jump after the first move.
		public void SetPixelCoordinatesForPoints(ITextRenderingModel textRenderingModel,
			PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates)
		{
			var bPixelCoordinates = new PixelCoordinates(aPixelCoordinates.X, cPixelCoordinates.Y);
			var dPixelCoordinates = new PixelCoordinates(cPixelCoordinates.X, aPixelCoordinates.Y);
			var a1PixelCoordinates = (aPixelCoordinates + bPixelCoordinates) / 2;
			var b1PixelCoordinates = (bPixelCoordinates + cPixelCoordinates) / 2;
			var c1PixelCoordinates = (cPixelCoordinates + dPixelCoordinates) / 2;
			var d1PixelCoordinates = (dPixelCoordinates + aPixelCoordinates) / 2;
			textRenderingModel.ADotShape.PixelCoordinates = aPixelCoordinates;//a
			textRenderingModel.A1DotShape.PixelCoordinates = a1PixelCoordinates;//a1
			textRenderingModel.BDotShape.PixelCoordinates = bPixelCoordinates;//b
			textRenderingModel.B1DotShape.PixelCoordinates = b1PixelCoordinates;//b1
			textRenderingModel.CDotShape.PixelCoordinates = cPixelCoordinates;//c
			textRenderingModel.C1DotShape.PixelCoordinates = c1PixelCoordinates;//c1
			textRenderingModel.DDotShape.PixelCoordinates = dPixelCoordinates;//d
			textRenderingModel.D1DotShape.PixelCoordinates = d1PixelCoordinates;//d1
			textRenderingModel.ODotShape.PixelCoordinates = (aPixelCoordinates + cPixelCoordinates) / 2;//o
			// The frame keeps only A and C, and derives its outline from those two.
			textRenderingModel.TextFrameShape.APixelCoordinates = aPixelCoordinates;
			textRenderingModel.TextFrameShape.CPixelCoordinates = cPixelCoordinates;
		}
	}
}
