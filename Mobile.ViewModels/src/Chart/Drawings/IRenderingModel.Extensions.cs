/*
 * Reads a color and a pixel bounding box off a chart drawing's rendering model by testing which
 * shape-specific interface the model implements. GetColor returns the Argb of one shape that each
 * listed drawing kind carries. GetCorners reduces a drawing's anchor points to left, right, top
 * and bottom pixel edges. The private helpers take the minimum and maximum X and Y over two, three
 * or four points. Both public switches throw for any model type they do not list, so a new drawing
 * kind needs a case in each.
 */
using System;
using Core.Tools.System;
using Mobile.Domain.Geometry;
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
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Math = System.Math;

namespace Mobile.ViewModels.Chart.Drawings {
	/// <summary>
	/// Stateless helpers: every result is computed from the model's current shapes on each call,
	/// and nothing is cached.
	/// </summary>
	public static class RenderingModelExtensions {
		/// <summary>
		/// True exactly when SelectedShape holds a shape; a null SelectedShape means nothing of the
		/// model is selected.
		/// </summary>
		public static bool IsEntireModelSelected(this IRenderingModel self) => self.SelectedShape != null;

		/// <summary>
		/// Cases are tested top to bottom, so a model that implements two listed interfaces gets
		/// the color of the first matching case.
		/// </summary>
		public static Argb GetColor(this IRenderingModel self) {
			switch (self) {
				// The channel takes its color from the middle marker of its additional line, not
				// from the main line.
				case IEquidistantPriceChannelRenderingModel equidistantPriceChannel: return equidistantPriceChannel.AdditionalLineModel.MiddleMarkerShape.Argb;
				case IFibonacciRetracementRenderingModel pivotLine: return pivotLine.PivotLineModel.StartMarkerShape.Argb;
				case IFibonacciExpansionRenderingModel fibonacciExpansion: return fibonacciExpansion.FrameShape.Argb;
				case IHorizontalLineRenderingModel horizontalLine: return horizontalLine.CentralDot.Argb;
				case ITextRenderingModel textModel: return textModel.ADotShape.Argb;
				case IRectangleRenderingModel rectangleModel: return rectangleModel.ADotShape.Argb;
				case IEllipseRenderingModel rectangleModel: return rectangleModel.ADotShape.Argb;
				// A beam reads the end marker of its line, while the Fibonacci kinds below read
				// the start marker of their pivot line.
				case IBeamRenderingModel trendLine: return trendLine.LineModel.EndMarkerShape.Argb;
				case IVerticalLineRenderingModel verticalLine: return verticalLine.CentralDot.Argb;
				case ITriangleRenderingModel triangleModel: return triangleModel.DotAShape.Argb;
				case IPitchforkRenderingModel pitchforkModel: return pitchforkModel.ADotShape.Argb;
				case IFibonacciArcRenderingModel pitchforkModel: return pitchforkModel.PivotLineModel.StartMarkerShape.Argb;
				case IFibonacciFanRenderingModel pitchforkModel: return pitchforkModel.PivotLineModel.StartMarkerShape.Argb;
				case IFibonacciTimezonesRenderingModel pitchforkModel: return pitchforkModel.PivotLineModel.StartMarkerShape.Argb;
				// Unlisted model types end here and throw; a null model also lands here, because
				// type patterns never match null.
				default: throw new ArgumentOutOfRangeException(nameof(self));
			}
		}

		/// <summary>
		/// Left is the smallest X, right the largest X, top the smallest Y and bottom the largest Y
		/// of the drawing's anchor pixels. The tuple is nullable only so that the line kinds can
		/// report no box.
		/// </summary>
		public static (double? left, double? right, double? top, double? bottom) GetCorners(this IRenderingModel self) {
			switch (self) {
				case IEquidistantPriceChannelRenderingModel equidistantPriceChannel: {
						// The channel's box spans four points: both markers of the main line plus
						// both ends of the additional line shape.
						var (left, right, top, bottom) = CalculateCornerShapesForEquidistantPriceChannel(equidistantPriceChannel);
						return (left, right, top, bottom);
					}
				case IFibonacciRetracementRenderingModel fibonacciRetracementModel: {
						// Only the two pivot-line markers bound the box, so drawn levels outside
						// those points fall outside it.
						var (left, right, top, bottom) = CalculateCorners(fibonacciRetracementModel.PivotLineModel.StartMarkerShape, fibonacciRetracementModel.PivotLineModel.EndMarkerShape);
						return (left, right, top, bottom);
					}
				case ITextRenderingModel textModel: {
						var (left, right, top, bottom) = CalculateCorners(textModel.ADotShape, textModel.CDotShape);
						return (left, right, top, bottom);
					}
				case IFibonacciExpansionRenderingModel fibonacciExpansion: {
						// The expansion is bounded by the three dots of its frame, A, B and C.
						var (left, right, top, bottom) = CalculateCorners(fibonacciExpansion.FrameShape.ADotShape, fibonacciExpansion.FrameShape.BDotShape, fibonacciExpansion.FrameShape.CDotShape);
						return (left, right, top, bottom);
					}
				case IRectangleRenderingModel rectangleModel: {
						var (left, right, top, bottom) = CalculateCorners(rectangleModel.ADotShape, rectangleModel.CDotShape);
						return (left, right, top, bottom);
					}
				case IEllipseRenderingModel ellipseModel: {
						var (left, right, top, bottom) = CalculateCorners(ellipseModel.ADotShape, ellipseModel.CDotShape);
						return (left, right, top, bottom);
					}
				case IBeamRenderingModel beam: {
						var (left, right, top, bottom) = CalculateCorners(beam.LineModel.StartMarkerShape, beam.LineModel.EndMarkerShape);
						return (left, right, top, bottom);
					}
				// These two kinds report no box: all four edges are null, and callers must handle
				// that before using the values.
				case IVerticalLineRenderingModel _: return (null, null, null, null);
				case IHorizontalLineRenderingModel _: return (null, null, null, null);
				case ITriangleRenderingModel triangleModel: {
						// Three corner dots, so the three-point overload is used; the same applies
						// to the pitchfork below.
						var (left, right, top, bottom) = CalculateCorners(triangleModel.DotAShape, triangleModel.DotBShape, triangleModel.DotCShape);
						return (left, right, top, bottom);
					}
				case IPitchforkRenderingModel pitchforkModel: {
						var (left, right, top, bottom) = CalculateCorners(pitchforkModel.ADotShape, pitchforkModel.BDotShape, pitchforkModel.CDotShape);
						return (left, right, top, bottom);
					}
				case IFibonacciArcRenderingModel fibonacciArcModel: {
						var (left, right, top, bottom) = CalculateCorners(fibonacciArcModel.PivotLineModel.StartMarkerShape, fibonacciArcModel.PivotLineModel.EndMarkerShape);
						return (left, right, top, bottom);
					}
				case IFibonacciFanRenderingModel fibonacciFan: {
						var (left, right, top, bottom) = CalculateCorners(fibonacciFan.PivotLineModel.StartMarkerShape, fibonacciFan.PivotLineModel.EndMarkerShape);
						return (left, right, top, bottom);
					}
				case IFibonacciTimezonesRenderingModel fibonacciTimezones: {
						var (left, right, top, bottom) = CalculateCorners(fibonacciTimezones.PivotLineModel.StartMarkerShape, fibonacciTimezones.PivotLineModel.EndMarkerShape);
						return (left, right, top, bottom);
					}
				// Any model type not listed above throws, so a new drawing kind needs its own case
				// here.
				default: throw new ArgumentOutOfRangeException("Implement this method, please!");
			}
		}

		/// <summary>
		/// Example: a main line from (0,50) to (100,10) and an additional line from (0,80) to
		/// (100,40) give left 0, right 100, top 10 and bottom 80.
		/// </summary>
		private static (double left, double right, double top, double bottom) CalculateCornerShapesForEquidistantPriceChannel(IEquidistantPriceChannelRenderingModel equidistantPriceChannel) {
			var mainStart = equidistantPriceChannel.MainThreePointsLineModel.StartMarkerShape.PixelCoordinates;
			var mainEnd = equidistantPriceChannel.MainThreePointsLineModel.EndMarkerShape.PixelCoordinates;
			var additionalEnd = equidistantPriceChannel.AdditionalLineModel.LineShape.EndPixelCoordinates;
			var additionalStart = equidistantPriceChannel.AdditionalLineModel.LineShape.StartPixelCoordinates;
			return (Min(mainStart.X, mainEnd.X, additionalEnd.X, additionalStart.X), Max(mainStart.X, mainEnd.X, additionalEnd.X, additionalStart.X),
				Min(mainStart.Y, mainEnd.Y, additionalEnd.Y, additionalStart.Y), Max(mainStart.Y, mainEnd.Y, additionalEnd.Y, additionalStart.Y));
		}

		/// <summary>
		/// Chained Math.Min and Math.Max over four values; as with Math.Min and Math.Max
		/// themselves, a NaN in any argument makes the result NaN.
		/// </summary>
		private static double Min(double a, double b, double c, double d) => Math.Min(Math.Min(Math.Min(a, b), c), d);
		private static double Max(double a, double b, double c, double d) => Math.Max(Math.Max(Math.Max(a, b), c), d);

		/// <summary>
		/// Argument order does not matter. Example: dots at (10,40) and (30,20) give left 10, right
		/// 30, top 20 and bottom 40 either way round.
		/// </summary>
		private static (double left, double right, double top, double bottom) CalculateCorners(
			IDotShape dotShape1, IDotShape dotShape2) {
			var textCoordinates = dotShape1.PixelCoordinates;
			var poleCoordinates = dotShape2.PixelCoordinates;
			return (Math.Min(textCoordinates.X, poleCoordinates.X), Math.Max(textCoordinates.X, poleCoordinates.X),
				Math.Min(textCoordinates.Y, poleCoordinates.Y), Math.Max(textCoordinates.Y, poleCoordinates.Y));
		}

		/// <summary>
		/// Extends the two-point box by a third point. Example: (10,40), (30,20) and (5,60) give
		/// left 5, right 30, top 20 and bottom 60.
		/// </summary>
		private static (double left, double right, double top, double bottom) CalculateCorners(
			IDotShape dotShape1, IDotShape dotShape2, IDotShape dotShape3) {
			var textCoordinates = dotShape1.PixelCoordinates;
			var poleCoordinates = dotShape2.PixelCoordinates;
			var auxilaryProjectCoordinates = dotShape3.PixelCoordinates;
			return (Math.Min(Math.Min(textCoordinates.X, poleCoordinates.X), auxilaryProjectCoordinates.X),
				Math.Max(Math.Max(textCoordinates.X, poleCoordinates.X), auxilaryProjectCoordinates.X),
				Math.Min(Math.Min(textCoordinates.Y, poleCoordinates.Y), auxilaryProjectCoordinates.Y),
				Math.Max(Math.Max(textCoordinates.Y, poleCoordinates.Y), auxilaryProjectCoordinates.Y));
		}
	}
}
