/*
 * Copies the current pixel ends of the main line shape and the additional line shape onto the
 * channel's frame. The frame holds its own copies, so they go stale until this runs after either
 * line moves.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	/// <summary>
	/// Puts the frame on the current ends of the main and the additional line.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IEquidistantPriceChannelAdjustFrameService))]
	public sealed class EquidistantPriceChannelAdjustFrameService : IEquidistantPriceChannelAdjustFrameService
	{
		public void AdjustFrame(IEquidistantPriceChannelRenderingModel equidistantPriceChannelRenderingModel)
		{
			var model = equidistantPriceChannelRenderingModel;
			// The ends come from the line shapes, not from the markers.
			model.FrameShape.MainStartPixelCoordinates = model.MainThreePointsLineModel.LineShape.StartPixelCoordinates;
			model.FrameShape.MainEndPixelCoordinates = model.MainThreePointsLineModel.LineShape.EndPixelCoordinates;
			model.FrameShape.AdditionalStartPixelCoordinates = model.AdditionalLineModel.LineShape.StartPixelCoordinates;
			model.FrameShape.AdditionalEndPixelCoordinates = model.AdditionalLineModel.LineShape.EndPixelCoordinates;
		}
	}
}
