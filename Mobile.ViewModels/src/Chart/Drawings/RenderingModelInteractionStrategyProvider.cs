/*
 * Holds one interaction strategy for each drawing kind and returns the matching one for a
 * UIThreadDrawingType. All fifteen strategies arrive through the constructor and are kept in
 * readonly fields. GetStrategy only maps the enum value to one of those fields, so every call for
 * the same drawing type returns the same instance. A new drawing kind needs a field, a constructor
 * parameter and a case, or GetStrategy throws for it.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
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

namespace Mobile.ViewModels.Chart.Drawings {
	/// <summary>
	/// The Export attribute registers this class as a singleton under its interface, so consumers
	/// that resolve the interface share this object and the strategy instances it holds.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IRenderingModelInteractionStrategyProvider))]
	public sealed class RenderingModelInteractionStrategyProvider : IRenderingModelInteractionStrategyProvider {
		/// <summary>
		/// Each field is set once in the constructor and returned as-is by GetStrategy, so any
		/// state a strategy keeps is shared by every caller that asks for its drawing type.
		/// </summary>
		private readonly IArrowLineInteractionStrategy _arrowLineInteractionStrategy;
		private readonly IBeamInteractionStrategy _beamInteractionStrategy;
		private readonly IEllipseInteractionStrategy _ellipseInteractionStrategy;
		private readonly IEquidistantPriceChannelInteractionStrategy _equidistantPriceChannelInteractionStrategy;
		private readonly IFibonacciArcInteractionStrategy _fibonacciArcInteractionStrategy;
		private readonly IFibonacciExpansionInteractionStrategy _fibonacciExpansionInteractionStrategy;
		private readonly IFibonacciFanInteractionStrategy _fibonacciFanInteractionStrategy;
		private readonly IFibonacciRetracementInteractionStrategy _fibonacciRetracementInteractionStrategy;
		private readonly IFibonacciTimezonesInteractionStrategy _fibonacciTimezonesInteractionStrategy;
		private readonly IHorizontalLineInteractionStrategy _horizontalLineInteractionStrategy;
		private readonly IPitchforkInteractionStrategy _pitchforkInteractionStrategy;
		private readonly IRectangleInteractionStrategy _rectangleInteractionStrategy;
		private readonly ITextInteractionStrategy _textInteractionStrategy;
		private readonly ITriangleInteractionStrategy _triangleInteractionStrategy;
		private readonly IVerticalLineInteractionStrategy _verticalLineInteractionStrategy;

		/// <summary>
		/// The parameter order differs from the field order. Each parameter is bound to its field
		/// by the assignments below, not by position.
		/// </summary>
		public RenderingModelInteractionStrategyProvider(ITextInteractionStrategy textInteractionStrategy,
			IRectangleInteractionStrategy rectangleInteractionStrategy,
			IEllipseInteractionStrategy ellipseInteractionStrategy,
			IBeamInteractionStrategy beamInteractionStrategy,
			IFibonacciRetracementInteractionStrategy fibonacciRetracementInteractionStrategy,
			IFibonacciExpansionInteractionStrategy fibonacciExpansionInteractionStrategy,
			IEquidistantPriceChannelInteractionStrategy equidistantPriceChannelInteractionStrategy,
			IVerticalLineInteractionStrategy verticalLineInteractionStrategy,
			IHorizontalLineInteractionStrategy horizontalLineInteractionStrategy,
			IArrowLineInteractionStrategy arrowLineInteractionStrategy,
			ITriangleInteractionStrategy triangleInteractionStrategy,
			IPitchforkInteractionStrategy pitchforkInteractionStrategy,
			IFibonacciArcInteractionStrategy fibonacciArcInteractionStrategy,
			IFibonacciTimezonesInteractionStrategy fibonacciTimezonesInteractionStrategy,
			IFibonacciFanInteractionStrategy fibonacciFanInteractionStrategy) {
			// The assignments store the arguments unchanged, with no null checks, so a missing
			// strategy only shows up when GetStrategy returns it.
			_textInteractionStrategy = textInteractionStrategy;
			_rectangleInteractionStrategy = rectangleInteractionStrategy;
			_ellipseInteractionStrategy = ellipseInteractionStrategy;
			_beamInteractionStrategy = beamInteractionStrategy;
			_fibonacciRetracementInteractionStrategy = fibonacciRetracementInteractionStrategy;
			_fibonacciExpansionInteractionStrategy = fibonacciExpansionInteractionStrategy;
			_equidistantPriceChannelInteractionStrategy = equidistantPriceChannelInteractionStrategy;
			_verticalLineInteractionStrategy = verticalLineInteractionStrategy;
			_horizontalLineInteractionStrategy = horizontalLineInteractionStrategy;
			_arrowLineInteractionStrategy = arrowLineInteractionStrategy;
			_triangleInteractionStrategy = triangleInteractionStrategy;
			_pitchforkInteractionStrategy = pitchforkInteractionStrategy;
			_fibonacciArcInteractionStrategy = fibonacciArcInteractionStrategy;
			_fibonacciTimezonesInteractionStrategy = fibonacciTimezonesInteractionStrategy;
			_fibonacciFanInteractionStrategy = fibonacciFanInteractionStrategy;
		}

		/// <summary>
		/// A pure lookup that never creates a strategy; each enum value listed here maps to exactly
		/// one field.
		/// </summary>
		public IRenderingModelInteractionStrategy GetStrategy(UIThreadDrawingType drawingType) {
			switch (drawingType) {
				case UIThreadDrawingType.BeamVector:
					return _beamInteractionStrategy;
				case UIThreadDrawingType.FibonacciRetracement:
					return _fibonacciRetracementInteractionStrategy;
				case UIThreadDrawingType.FibonacciExpansion:
					return _fibonacciExpansionInteractionStrategy;
				case UIThreadDrawingType.Text:
					return _textInteractionStrategy;
				case UIThreadDrawingType.Rectangle:
					return _rectangleInteractionStrategy;
				case UIThreadDrawingType.Ellipse:
					return _ellipseInteractionStrategy;
				case UIThreadDrawingType.VerticalLine:
					return _verticalLineInteractionStrategy;
				case UIThreadDrawingType.EquidistantPriceChannel:
					return _equidistantPriceChannelInteractionStrategy;
				case UIThreadDrawingType.HorizontalLine:
					return _horizontalLineInteractionStrategy;
				// ArrowLine has its own strategy, separate from the one returned for BeamVector.
				case UIThreadDrawingType.ArrowLine:
					return _arrowLineInteractionStrategy;
				case UIThreadDrawingType.Triangle:
					return _triangleInteractionStrategy;
				case UIThreadDrawingType.Pitchfork:
					return _pitchforkInteractionStrategy;
				case UIThreadDrawingType.FibonacciArc:
					return _fibonacciArcInteractionStrategy;
				case UIThreadDrawingType.FibonacciTimezones:
					return _fibonacciTimezonesInteractionStrategy;
				case UIThreadDrawingType.FibonacciFan:
					return _fibonacciFanInteractionStrategy;
				default:
					// Any enum value without a case, such as a newly added member, throws with the
					// offending value attached.
					throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
			}
		}
	}
}
