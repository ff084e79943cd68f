/*
 * Creates and positions the level rays of a pitchfork. UpdateRenderingModel replaces the model's
 * level list with new ray pairs, one pair per level in the drawing, each styled from its level.
 * AdjustLevels then places both rays of every pair from points D and C and the frame's direction.
 * AdjustLevels is public so positions can be refreshed without rebuilding the shapes.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	/// <summary>
	/// Each level is a pair of lines parallel to the median, starting on the line through B and C
	/// at D plus and minus the level's percentage of the distance from D to C.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IPitchforkLevelsService))]
	public sealed class PitchforkLevelsService : IPitchforkLevelsService
	{
		private readonly IIsRayTappedService _isRayTappedService;
		private readonly ILineParametersFactory _lineParametersFactory;

		public PitchforkLevelsService(IIsRayTappedService isRayTappedService, ILineParametersFactory lineParametersFactory)
		{
			_isRayTappedService = isRayTappedService;
			_lineParametersFactory = lineParametersFactory;
		}

		public void UpdateRenderingModel(IPitchforkRenderingModel pitchforkRenderingModel, IUIThreadPitchfork sourceDrawing)
		{
			var frame = pitchforkRenderingModel.PitchforkFrameShape;
			// A null level list gives an empty array. The start point passed to each ray here is
			// temporary, because AdjustLevels overwrites it straight away.
			pitchforkRenderingModel.Levels = (sourceDrawing.Levels ?? new UIThreadDrawingLevel[0])
				.Select(level =>
				{
					var lineParameters = _lineParametersFactory.CreateFromDrawingLevel(level);
					return (IObliqueLevelRenderingModel)new ObliqueLevelRenderingModel(
						new RayShape(frame.XPixelCoordinates, frame.Direction, ShapeMovingInteractionKind.None, _isRayTappedService, lineParameters),
						new RayShape(frame.XPixelCoordinates, frame.Direction, ShapeMovingInteractionKind.None, _isRayTappedService, lineParameters),
						level.Percentage);
				})
				.ToArray();
			// Must run after Levels is assigned, since it iterates the new array.
			AdjustLevels(pitchforkRenderingModel);
		}

		/// <summary>
		/// Percentage is used as a plain multiplier. Example: D (100, 100), C (140, 80) and 0.5
		/// give dx 20 and dy -10, so the positive ray starts at (120, 90) and the negative one at
		/// (80, 110); a value of 1 puts the positive ray on C.
		/// </summary>
		public void AdjustLevels(IPitchforkRenderingModel pitchforkRenderingModel)
		{
			var d = pitchforkRenderingModel.DDotShape.PixelCoordinates;
			var c = pitchforkRenderingModel.CDotShape.PixelCoordinates;
			var direction = pitchforkRenderingModel.PitchforkFrameShape.Direction;
			foreach (var level in pitchforkRenderingModel.Levels)
			{
				var dx = (c.X - d.X) * level.Percentage;
				var dy = (c.Y - d.Y) * level.Percentage;
				level.PositiveRayShape.StartPixelCoordinates = new PixelCoordinates(d.X + dx, d.Y + dy);
				level.PositiveRayShape.Direction = direction;
				level.NegativeRayShape.StartPixelCoordinates = new PixelCoordinates(d.X - dx, d.Y - dy);
				level.NegativeRayShape.Direction = direction;
			}
		}
	}
}
