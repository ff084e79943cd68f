/*
 * Moves every shape of a pitchfork rendering model to match new pixel positions of A, B and C. The
 * calculator supplies D and X, and the service writes them into the dots and the frame. The levels
 * service then re-derives the levels from the updated model. The same method serves both creation
 * and later repositioning, so a single call keeps all parts of the drawing in step.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	/// <summary>
	/// Places the three handles, D in the middle of BC, the median from X towards D, and moves the
	/// levels with them.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ISetPixelCoordinatesForPitchforkShapesService))]
	public sealed class SetPixelCoordinatesForPitchforkShapesService : ISetPixelCoordinatesForPitchforkShapesService
	{
		private readonly IPitchforkPixelCoordinatesCalculator _pitchforkPixelCoordinatesCalculator;
		private readonly IPitchforkLevelsService _pitchforkLevelsService;

		public SetPixelCoordinatesForPitchforkShapesService(IPitchforkPixelCoordinatesCalculator pitchforkPixelCoordinatesCalculator,
			IPitchforkLevelsService pitchforkLevelsService)
		{
			_pitchforkPixelCoordinatesCalculator = pitchforkPixelCoordinatesCalculator;
			_pitchforkLevelsService = pitchforkLevelsService;
		}

		public void SetPixelCoordinatesForPoints(IPitchforkRenderingModel pitchforkRenderingModel, PixelCoordinates aCoordinates,
			PixelCoordinates bCoordinates, PixelCoordinates cCoordinates)
		{
			// D depends only on B and C. X also depends on the pitchfork type, so changing the
			// type can move X and the median even when A, B and C stay put.
			var d = _pitchforkPixelCoordinatesCalculator.CalculateDCoordinates(bCoordinates, cCoordinates);
			var x = _pitchforkPixelCoordinatesCalculator.CalculateXCoordinates(pitchforkRenderingModel.PitchforkType, aCoordinates, bCoordinates);
			pitchforkRenderingModel.ADotShape.PixelCoordinates = aCoordinates;
			pitchforkRenderingModel.BDotShape.PixelCoordinates = bCoordinates;
			pitchforkRenderingModel.CDotShape.PixelCoordinates = cCoordinates;
			pitchforkRenderingModel.DDotShape.PixelCoordinates = d;
			var frame = pitchforkRenderingModel.PitchforkFrameShape;
			frame.APixelCoordinates = aCoordinates;
			frame.BPixelCoordinates = bCoordinates;
			frame.CPixelCoordinates = cCoordinates;
			frame.XPixelCoordinates = x;
			// The median direction is rebuilt from X towards D on every call, replacing the A-to-C
			// placeholder set at creation.
			frame.Direction = new DirectionVector(x, d);
			// Every type except Andrews draws the AB segment.
			frame.DrawABLine = pitchforkRenderingModel.PitchforkType != PitchforkType.Andrews;
			// Levels are adjusted last, so they are computed from the dots and frame positions
			// written above.
			_pitchforkLevelsService.AdjustLevels(pitchforkRenderingModel);
		}
	}
}
