/*
 * Holds the shapes of one channel: the main three-point line, the additional line with its middle
 * marker, a frame and a text shape. It also holds the placement state, the lock flag and the
 * current selection. Both rendering bounds and tap bounds are the frame's boundary, so the frame
 * has to be kept around the lines after every move. Select clears all selectable shapes before
 * marking at most one of them.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	public sealed class EquidistantPriceChannelRenderingModel : IEquidistantPriceChannelRenderingModel
	{
		public EquidistantPriceChannelRenderingModel(string instanceId, IThreePointsLineModel mainThreePointsLineModel,
			IEquidistantPriceChannelAdditionalLineModel additionalLineModel, IEquidistantPriceChannelFrameShape frameShape, ITextShape textShape)
		{
			InstanceId = instanceId;
			MainThreePointsLineModel = mainThreePointsLineModel;
			AdditionalLineModel = additionalLineModel;
			FrameShape = frameShape;
			TextShape = textShape;
		}

		public IThreePointsLineModel MainThreePointsLineModel { get; }
		public IEquidistantPriceChannelAdditionalLineModel AdditionalLineModel { get; }
		public IEquidistantPriceChannelFrameShape FrameShape { get; }
		public ITextShape TextShape { get; }
		/// <summary>
		/// PlacementState defaults to Finished, so a model built outside placement counts as
		/// complete. The placement strategy sets PlacePointA explicitly.
		/// </summary>
		public ThreePointsPlacementState PlacementState { get; set; } = ThreePointsPlacementState.Finished;
		public string InstanceId { get; }
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.EquidistantPriceChannel;
		public Bounds RenderingBounds => FrameShape.Boundary;
		/// <summary>
		/// Tapping uses the same frame boundary as rendering, so a tap anywhere inside the frame
		/// hits the channel.
		/// </summary>
		public Bounds TapBounds => FrameShape.Boundary;
		public IShape SelectedShape { get; private set; }
		public bool IsLocked { get; set; }

		public void Select(SelectedShape selectedShape)
		{
			// Every selectable shape is reset first, so at most one stays highlighted. The two
			// line shapes are not touched.
			SelectedShape = null;
			MainThreePointsLineModel.StartMarkerShape.IsSelected = false;
			MainThreePointsLineModel.MiddleMarkerShape.IsSelected = false;
			MainThreePointsLineModel.EndMarkerShape.IsSelected = false;
			AdditionalLineModel.MiddleMarkerShape.IsSelected = false;
			FrameShape.IsSelected = false;
			// Any selection that is not a channel selection, such as SelectedShape.Nothing, leaves
			// SelectedShape null with nothing highlighted.
			if (selectedShape is SelectedEquidistantPriceChannel selectedChannel)
			{
				SelectedShape = selectedChannel.Value switch
				{
					EquidistantPriceChannelSelectedShape.Start => MainThreePointsLineModel.StartMarkerShape,
					EquidistantPriceChannelSelectedShape.Middle => MainThreePointsLineModel.MiddleMarkerShape,
					EquidistantPriceChannelSelectedShape.End => MainThreePointsLineModel.EndMarkerShape,
					EquidistantPriceChannelSelectedShape.AdditionalMiddle => AdditionalLineModel.MiddleMarkerShape,
					EquidistantPriceChannelSelectedShape.Frame => FrameShape,
					_ => throw new ArgumentOutOfRangeException()
				};
				// Only the resolved shape is flagged. An unknown enum value has already thrown
				// above, before any flag is set.
				SelectedShape.IsSelected = true;
			}
		}
	}

	/// <summary>
	/// Pairs the additional line with its single middle marker. It has no end markers because its
	/// ends are always derived from the main line's ends plus the width.
	/// </summary>
	public sealed class EquidistantPriceChannelAdditionalLineModel : IEquidistantPriceChannelAdditionalLineModel
	{
		public EquidistantPriceChannelAdditionalLineModel(ILineShape lineShape, IDotShape middleMarkerShape)
		{
			LineShape = lineShape;
			MiddleMarkerShape = middleMarkerShape;
		}

		public ILineShape LineShape { get; }
		public IDotShape MiddleMarkerShape { get; }
	}
}
