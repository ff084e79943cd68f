/*
 * A text label at one pixel point with a colour and alignments; interaction never moves it, and it
 * has no measured size here.
 */
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
	/// <summary>
	/// A label anchored at PixelCoordinates; its size is only known to the view, so the boundary
	/// is the anchor point.
	/// </summary>
	public sealed class TextShape : ITextShape
	{
		public TextShape(PixelCoordinates pixelCoordinates, string text, Argb argb,
			TextShapeVerticalAlignment verticalAlignment, TextShapeHorizontalAlignment horizontalAlignment)
		{
			PixelCoordinates = pixelCoordinates;
			Text = text;
			Argb = argb;
			VerticalAlignment = verticalAlignment;
			HorizontalAlignment = horizontalAlignment;
			// Labels start visible; they are hidden only by a later assignment.
			IsVisible = true;
		}

		public PixelCoordinates PixelCoordinates { get; set; }
		public Argb Argb { get; set; }
		public TextShapeVerticalAlignment VerticalAlignment { get; set; }
		public TextShapeHorizontalAlignment HorizontalAlignment { get; set; }
		/// <summary>
		/// This is not set by the constructor, so it stays 0 until assigned.
		/// </summary>
		public float OffsetRadiusInPixels { get; set; }
		public string Text { get; set; }
		public bool IsVisible { get; set; }
		/// <summary>
		/// This is always None; unlike the other shapes, the label takes no moving kind from its
		/// constructor.
		/// </summary>
		public ShapeMovingInteractionKind MovingInteractionKind => ShapeMovingInteractionKind.None;
		public PixelCoordinates CenterPixelCoordinates => PixelCoordinates;
		public Bounds Boundary => ShapeBounds.Of(PixelCoordinates);
		public bool IsSelected { get; set; }
	}
}
