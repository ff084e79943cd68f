/*
 * Converts between the shapes of a rendering model and the SelectedShape values that name them, in
 * both directions. GetShapes returns, for each supported model type, a list of (value, shape)
 * pairs. The forward lookup finds a shape by reference identity, and the reverse lookup finds a
 * value by Equals. Both walk the same list, so a shape added to GetShapes works both ways at once.
 * The list is rebuilt on every call, and unknown model types give an empty list.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Text;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings
{
	/// <summary>
	/// Each model type lists its selectable shapes with the SelectedShape value that names them;
	/// both directions of the conversion read the same list.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ISelectedShapeService))]
	public sealed class SelectedShapeService : ISelectedShapeService
	{
		/// <summary>
		/// A null shape returns Nothing at once, without building the list. A shape that is equal
		/// to but not the same object as a listed shape does not match. The first matching pair in
		/// list order wins.
		/// </summary>
		public SelectedShape GetSelectedShape(IRenderingModel renderingModel, IShape shape)
		{
			if (shape != null)
			{
				foreach (var (selectedShape, candidate) in GetShapes(renderingModel))
				{
					if (ReferenceEquals(candidate, shape))
					{
						return selectedShape;
					}
				}
			}
			return SelectedShape.Nothing;
		}

		/// <summary>
		/// Compares values with the static Equals and returns the shape of the first equal pair, or
		/// null when nothing matches. For a horizontal line, if the two SelectedHorizontalLine
		/// values compare equal, LineShape is returned, because it is listed before CentralDot.
		/// </summary>
		public IShape GetSelectedIShape(IRenderingModel renderingModel, SelectedShape shape)
		{
			foreach (var (selectedShape, candidate) in GetShapes(renderingModel))
			{
				if (Equals(selectedShape, shape))
				{
					return candidate;
				}
			}
			return null;
		}

		/// <summary>
		/// The first matching case wins, so a model that implemented two of these interfaces would
		/// get the earlier case's list. Each call allocates new arrays and new selection values.
		/// </summary>
		private static IEnumerable<(SelectedShape, IShape)> GetShapes(IRenderingModel renderingModel)
		{
			switch (renderingModel)
			{
				case IRectangleRenderingModel m:
					// The rectangle, ellipse and text models share one nine-dot-plus-frame layout.
					// They reuse RectangleSelectedShape values wrapped in their own selection
					// type.
					return TwoCorners(v => new SelectedRectangle(v), m.ADotShape, m.A1DotShape, m.BDotShape, m.B1DotShape, m.CDotShape,
						m.C1DotShape, m.DDotShape, m.D1DotShape, m.ODotShape, m.RectangleFrameShape);
				case IEllipseRenderingModel m:
					return TwoCorners(v => new SelectedEllipse(v), m.ADotShape, m.A1DotShape, m.BDotShape, m.B1DotShape, m.CDotShape,
						m.C1DotShape, m.DDotShape, m.D1DotShape, m.ODotShape, m.EllipseFrameShape);
				case ITextRenderingModel m:
					return TwoCorners(v => new SelectedText(v), m.ADotShape, m.A1DotShape, m.BDotShape, m.B1DotShape, m.CDotShape,
						m.C1DotShape, m.DDotShape, m.D1DotShape, m.ODotShape, m.TextFrameShape);
				case ITriangleRenderingModel m:
					return new (SelectedShape, IShape)[]
					{
						(new SelectedTriangle(TriangleSelectedShape.A), m.DotAShape),
						(new SelectedTriangle(TriangleSelectedShape.B), m.DotBShape),
						(new SelectedTriangle(TriangleSelectedShape.C), m.DotCShape),
						(new SelectedTriangle(TriangleSelectedShape.Frame), m.TriangleFrameShape),
					};
				case IPitchforkRenderingModel m:
					return new (SelectedShape, IShape)[]
					{
						(new SelectedPitchfork(PitchforkSelectedShape.A), m.ADotShape),
						(new SelectedPitchfork(PitchforkSelectedShape.B), m.BDotShape),
						(new SelectedPitchfork(PitchforkSelectedShape.C), m.CDotShape),
						(new SelectedPitchfork(PitchforkSelectedShape.D), m.DDotShape),
						(new SelectedPitchfork(PitchforkSelectedShape.Frame), m.PitchforkFrameShape),
					};
				// The expansion's dots are read from properties of its frame shape, not from the
				// model itself.
				case IFibonacciExpansionRenderingModel m:
					return new (SelectedShape, IShape)[]
					{
						(new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.A), m.FrameShape.ADotShape),
						(new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.B), m.FrameShape.BDotShape),
						(new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.C), m.FrameShape.CDotShape),
						(new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.Frame), m.FrameShape),
					};
				// The additional line contributes only its middle marker. Its start and end
				// markers are not selectable here.
				case IEquidistantPriceChannelRenderingModel m:
					return new (SelectedShape, IShape)[]
					{
						(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Start), m.MainThreePointsLineModel.StartMarkerShape),
						(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Middle), m.MainThreePointsLineModel.MiddleMarkerShape),
						(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.End), m.MainThreePointsLineModel.EndMarkerShape),
						(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.AdditionalMiddle), m.AdditionalLineModel.MiddleMarkerShape),
						(new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Frame), m.FrameShape),
					};
				// The beam and the four Fibonacci models share Line. Their selection values use
				// BeamSelectedShape members for start, middle, end and the line itself.
				case IBeamRenderingModel m:
					return Line(v => new SelectedBeam(v), m.LineModel);
				case IFibonacciRetracementRenderingModel m:
					return Line(v => new SelectedFibonacciRetracement(v), m.PivotLineModel);
				case IFibonacciArcRenderingModel m:
					return Line(v => new SelectedFibonacciArc(v), m.PivotLineModel);
				case IFibonacciTimezonesRenderingModel m:
					return Line(v => new SelectedFibonacciTimezones(v), m.PivotLineModel);
				case IFibonacciFanRenderingModel m:
					return Line(v => new SelectedFibonacciFan(v), m.PivotLineModel);
				case IHorizontalLineRenderingModel m:
					// The line and its central dot both map to a SelectedHorizontalLine value, so
					// hitting either one selects the line.
					return new (SelectedShape, IShape)[] { (new SelectedHorizontalLine(), m.LineShape), (new SelectedHorizontalLine(), m.CentralDot) };
				case IVerticalLineRenderingModel m:
					return new (SelectedShape, IShape)[] { (new SelectedVerticalLine(), m.LineShape), (new SelectedVerticalLine(), m.CentralDot) };
				default:
					// Unsupported models yield no pairs, so GetSelectedShape returns Nothing and
					// GetSelectedIShape returns null.
					return Array.Empty<(SelectedShape, IShape)>();
			}
		}

		/// <summary>
		/// The values are paired with the arguments purely by position. Swapping a1 and b at a call
		/// site would make A1 select the B dot and B select the A1 dot.
		/// </summary>
		private static (SelectedShape, IShape)[] TwoCorners(Func<RectangleSelectedShape, SelectedShape> create, IShape a, IShape a1,
			IShape b, IShape b1, IShape c, IShape c1, IShape d, IShape d1, IShape o, IShape frame)
		{
			return new[]
			{
				(create(RectangleSelectedShape.A), a), (create(RectangleSelectedShape.A1), a1),
				(create(RectangleSelectedShape.B), b), (create(RectangleSelectedShape.B1), b1),
				(create(RectangleSelectedShape.C), c), (create(RectangleSelectedShape.C1), c1),
				(create(RectangleSelectedShape.D), d), (create(RectangleSelectedShape.D1), d1),
				(create(RectangleSelectedShape.O), o), (create(RectangleSelectedShape.Frame), frame),
			};
		}

		/// <summary>
		/// The pairs come out as start, middle and end markers, then the line shape as the frame.
		/// </summary>
		private static (SelectedShape, IShape)[] Line(Func<BeamSelectedShape, SelectedShape> create, IThreePointsLineModel lineModel)
		{
			return new[]
			{
				(create(BeamSelectedShape.Start), (IShape)lineModel.StartMarkerShape),
				(create(BeamSelectedShape.Middle), lineModel.MiddleMarkerShape),
				(create(BeamSelectedShape.End), lineModel.EndMarkerShape),
				(create(BeamSelectedShape.Frame), lineModel.LineShape),
			};
		}
	}
}
