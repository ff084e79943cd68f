/*
 * Picks the placement strategy for a drawing type. The container injects one strategy per
 * supported type, and the constructor stores each in its own field. GetStrategy maps a
 * UIThreadDrawingType value to the matching field through a switch. Nothing is created or replaced
 * after construction, so every call for the same type returns the same instance, and a type with
 * no case raises an exception rather than returning null.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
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
using Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Registered as a single instance, so all callers share this provider and, through it, the
    /// same strategy objects; any state a strategy keeps is seen by every caller.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IDrawingPlacementStrategyProvider))]
    public sealed class DrawingPlacementStrategyProvider : IDrawingPlacementStrategyProvider
    {
        /// <summary>
        /// One field per drawing type handled by GetStrategy; each is assigned once in the
        /// constructor and only read afterwards.
        /// </summary>
        private readonly IArrowLineDrawingPlacementStrategy _arrowLineDrawingPlacementStrategy;
        private readonly IBeamDrawingPlacementStrategy _beamDrawingPlacementStrategy;
        private readonly IEllipseDrawingPlacementStrategy _ellipseDrawingPlacementStrategy;
        private readonly IEquidistantPriceChannelPlacementStrategy _equidistantPriceChannelPlacementStrategy;
        private readonly IFibonacciArcPlacementStrategy _fibonacciArcPlacementStrategy;
        private readonly IFibonacciExpansionPlacementStrategy _fibonacciExpansionPlacementStrategy;
        private readonly IFibonacciFanPlacementStrategy _fibonacciFanPlacementStrategy;
        private readonly IFibonacciRetracementPlacementStrategy _fibonacciRetracementPlacementStrategy;
        private readonly IFibonacciTimezonesPlacementStrategy _fibonacciTimezonesPlacementStrategy;
        private readonly IHorizontalLinePlacementStrategy _horizontalLinePlacementStrategy;
        private readonly IPitchforkPlacementStrategy _pitchforkPlacementStrategy;
        private readonly IRectangleDrawingPlacementStrategy _rectangleDrawingPlacementStrategy;
        private readonly ITextDrawingPlacementStrategy _textDrawingPlacementStrategy;
        private readonly ITrianglePlacementStrategy _trianglePlacementStrategy;
        private readonly IVerticalLinePlacementStrategy _verticalLinePlacementStrategy;

        /// <summary>
        /// Parameter order differs from both the field order and the switch order; the container
        /// resolves each parameter by its interface type, so the order here carries no meaning.
        /// Supporting a new drawing type takes a new parameter, field and switch case together,
        /// since a type left out of the switch throws even if its strategy is injected.
        /// </summary>
        public DrawingPlacementStrategyProvider(ITrianglePlacementStrategy trianglePlacementStrategy,
                                                IPitchforkPlacementStrategy pitchforkPlacementStrategy,
                                                IBeamDrawingPlacementStrategy beamDrawingPlacementStrategy,
                                                IVerticalLinePlacementStrategy verticalLinePlacementStrategy,
                                                IHorizontalLinePlacementStrategy horizontalLinePlacementStrategy,
                                                IArrowLineDrawingPlacementStrategy arrowLineDrawingPlacementStrategy,
                                                ITextDrawingPlacementStrategy textDrawingPlacementStrategy,
                                                IRectangleDrawingPlacementStrategy rectangleDrawingPlacementStrategy,
                                                IEllipseDrawingPlacementStrategy ellipseDrawingPlacementStrategy,
                                                IFibonacciRetracementPlacementStrategy fibonacciRetracementPlacementStrategy,
                                                IFibonacciExpansionPlacementStrategy fibonacciExpansionPlacementStrategy,
                                                IEquidistantPriceChannelPlacementStrategy equidistantPriceChannelPlacementStrategy,
                                                IFibonacciArcPlacementStrategy fibonacciArcPlacementStrategy,
                                                IFibonacciTimezonesPlacementStrategy fibonacciTimezonesPlacementStrategy,
                                                IFibonacciFanPlacementStrategy fibonacciFanPlacementStrategy)
        {
            _trianglePlacementStrategy = trianglePlacementStrategy;
            _pitchforkPlacementStrategy = pitchforkPlacementStrategy;
            _beamDrawingPlacementStrategy = beamDrawingPlacementStrategy;
            _verticalLinePlacementStrategy = verticalLinePlacementStrategy;
            _horizontalLinePlacementStrategy = horizontalLinePlacementStrategy;
            _arrowLineDrawingPlacementStrategy = arrowLineDrawingPlacementStrategy;
            _textDrawingPlacementStrategy = textDrawingPlacementStrategy;
            _ellipseDrawingPlacementStrategy = ellipseDrawingPlacementStrategy;
            _rectangleDrawingPlacementStrategy = rectangleDrawingPlacementStrategy;
            _fibonacciRetracementPlacementStrategy = fibonacciRetracementPlacementStrategy;
            _fibonacciExpansionPlacementStrategy = fibonacciExpansionPlacementStrategy;
            _equidistantPriceChannelPlacementStrategy = equidistantPriceChannelPlacementStrategy;
            _fibonacciArcPlacementStrategy = fibonacciArcPlacementStrategy;
            _fibonacciTimezonesPlacementStrategy = fibonacciTimezonesPlacementStrategy;
            _fibonacciFanPlacementStrategy = fibonacciFanPlacementStrategy;
        }

        /// <summary>
        /// Returns the stored strategy for drawingType by a plain lookup with no per-call work. For
        /// example, UIThreadDrawingType.Text returns the object held in
        /// _textDrawingPlacementStrategy, and asking for Text again returns that same object.
        /// </summary>
        public IDrawingPlacementStrategy GetStrategy(UIThreadDrawingType drawingType)
        {
            // Fifteen cases, one per injected strategy; each returns directly, so there is no
            // fall-through and the order of the cases does not affect the result.
            switch (drawingType)
            {
                case UIThreadDrawingType.Beam:
                    return _beamDrawingPlacementStrategy;

                case UIThreadDrawingType.Triangle:
                    return _trianglePlacementStrategy;

                case UIThreadDrawingType.Pitchfork:
                    return _pitchforkPlacementStrategy;

                case UIThreadDrawingType.VerticalLine:
                    return _verticalLinePlacementStrategy;

                case UIThreadDrawingType.ArrowLine:
                    return _arrowLineDrawingPlacementStrategy;

                case UIThreadDrawingType.Text:
                    return _textDrawingPlacementStrategy;

                case UIThreadDrawingType.Rectangle:
                    return _rectangleDrawingPlacementStrategy;

                case UIThreadDrawingType.Ellipse:
                    return _ellipseDrawingPlacementStrategy;

                case UIThreadDrawingType.HorizontalLine:
                    return _horizontalLinePlacementStrategy;

                case UIThreadDrawingType.FibonacciRetracement:
                    return _fibonacciRetracementPlacementStrategy;

                case UIThreadDrawingType.FibonacciExpansion:
                    return _fibonacciExpansionPlacementStrategy;

                // EquidistantPriceChannel sits among the Fibonacci cases but maps to its own
                // strategy; none of the strategies is shared between two types.
                case UIThreadDrawingType.EquidistantPriceChannel:
                    return _equidistantPriceChannelPlacementStrategy;

                case UIThreadDrawingType.FibonacciArc:
                    return _fibonacciArcPlacementStrategy;

                case UIThreadDrawingType.FibonacciTimezones:
                    return _fibonacciTimezonesPlacementStrategy;

                case UIThreadDrawingType.FibonacciFan:
                    return _fibonacciFanPlacementStrategy;

                // Any value without a case ends here, such as a new enum member or a number cast
                // to UIThreadDrawingType. The exception carries the parameter name and the
                // offending value, and passing null as the message leaves the standard message in
                // place.
                default:
                    throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
            }
        }
    }
}
