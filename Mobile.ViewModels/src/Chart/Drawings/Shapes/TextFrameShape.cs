/*
 * A text box between corners A and C that carries border styling, text parameters, and a
 * background colour and opacity. A tap anywhere in its boundary hits it, with no tolerance.
 * BorderOpacityPercent, BackgroundOpacityPercent and BackgroundArgb are not set by the constructor
 * and keep their default values until assigned.
 */
using Core.Tools.System;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	/// <summary>
	/// A text box: a tap anywhere inside the box between A and C hits it.
	/// </summary>
	public sealed class TextFrameShape : ITextFrameShape
	{
		public TextFrameShape(PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates,
			ShapeMovingInteractionKind movingInteractionKind, LineParameters borderLineParameters, TextParameters textParameters)
		{
			APixelCoordinates = aPixelCoordinates;
			CPixelCoordinates = cPixelCoordinates;
			MovingInteractionKind = movingInteractionKind;
			BorderLineParameters = borderLineParameters;
			TextParameters = textParameters;
		}

		public PixelCoordinates APixelCoordinates { get; set; }
		public PixelCoordinates CPixelCoordinates { get; set; }
		public LineParameters BorderLineParameters { get; set; }
		public int BorderOpacityPercent { get; set; }
		public TextParameters TextParameters { get; set; }
		public int BackgroundOpacityPercent { get; set; }
		public Argb BackgroundArgb { get; set; }
		public ShapeMovingInteractionKind MovingInteractionKind { get; }
		public PixelCoordinates CenterPixelCoordinates => (APixelCoordinates + CPixelCoordinates) / 2;
		/// <summary>
		/// The boundary is rebuilt from A and C on each read, so IsTapped always tests against the
		/// current corners.
		/// </summary>
		public Bounds Boundary => ShapeBounds.Of(APixelCoordinates, CPixelCoordinates);
		public bool IsSelected { get; set; }

		public bool IsTapped(PixelCoordinates pixelCoordinates)
		{
			// Unlike the line-based shapes, no tolerance is added, so a tap just outside the box
			// misses.
			return Boundary.Contains(pixelCoordinates.X, pixelCoordinates.Y);
		}
	}
}
