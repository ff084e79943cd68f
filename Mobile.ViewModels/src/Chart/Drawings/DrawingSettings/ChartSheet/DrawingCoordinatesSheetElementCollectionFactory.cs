/*
 * Turns a chart drawing into the array of coordinate parameter view models shown on its settings
 * sheet. One type check on the drawing picks the shape-specific factory, which builds the
 * parameters from that same drawing. Thirteen parameter factories come in through the constructor
 * and are held for the life of the instance. The class holds no state besides these factories, so
 * Create can be called any number of times and for any drawing. Drawings of a type it does not
 * know get an empty array, so callers never need a null check.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Ellipse;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// Registered with the container as the implementation of
    /// IDrawingCoordinatesSheetElementCollectionFactory, with the "Chart" argument passed as given.
    /// </summary>
    [Export(InstanceKind.MultipleInstance, "Chart", typeof(IDrawingCoordinatesSheetElementCollectionFactory))]
    public class DrawingCoordinatesSheetElementCollectionFactory : IDrawingCoordinatesSheetElementCollectionFactory
    {
        /// <summary>
        /// The factory fields below are set once in the constructor and never reassigned, and each
        /// is used by exactly one case in Create.
        /// </summary>
        private readonly IEllipseCoordinateParametersFactory _ellipseCoordinateParametersFactory;
        private readonly IEquidistantPriceChannelCoordinateParametersFactory _equidistantPriceChannelCoordinateParametersFactory;
        private readonly IFibonacciArcCoordinateParametersFactory _fibonacciArcCoordinateParametersFactory;
        private readonly IFibonacciExpansionCoordinateParametersFactory _fibonacciExpansionCoordinateParametersFactory;
        private readonly IFibonacciFanCoordinateParametersFactory _fibonacciFanCoordinateParametersFactory;
        private readonly IFibonacciRetracementCoordinateParametersFactory _fibonacciRetracementCoordinateParametersFactory;
        private readonly IFibonacciTimezonesCoordinateParametersFactory _fibonacciTimezonesCoordinateParametersFactory;
        private readonly IHorizontalLineCoordinateParametersFactory _horizontalLineCoordinateParametersFactory;
        private readonly IMainThreadBeamCoordinateParametersFactory _mainThreadBeamCoordinateParametersFactory;
        private readonly IPitchforkCoordinateParametersFactory _pitchforkCoordinateParametersFactory;
        private readonly IRectangleCoordinateParametersFactory _rectangleCoordinateParametersFactory;
        private readonly ITriangleCoordinateParametersFactory _triangleCoordinateParametersFactory;
        private readonly IVerticalLineCoordinateParametersFactory _verticalLineCoordinateParametersFactory;

        /// <summary>
        /// The parameters are stored one-to-one in the matching fields; the parameter order differs
        /// from the field order, so a new shape needs a new parameter, a new field and a new case
        /// in Create.
        /// </summary>
        public DrawingCoordinatesSheetElementCollectionFactory(
            IEquidistantPriceChannelCoordinateParametersFactory equidistantPriceChannelCoordinateParametersFactory,
            IFibonacciRetracementCoordinateParametersFactory fibonacciRetracementCoordinateParametersFactory,
            IFibonacciExpansionCoordinateParametersFactory fibonacciExpansionCoordinateParametersFactory,
            IMainThreadBeamCoordinateParametersFactory mainThreadBeamCoordinateParametersFactory,
            IHorizontalLineCoordinateParametersFactory horizontalLineCoordinateParametersFactory,
            IVerticalLineCoordinateParametersFactory verticalLineCoordinateParametersFactory,
            IRectangleCoordinateParametersFactory rectangleCoordinateParametersFactory,
            IEllipseCoordinateParametersFactory ellipseCoordinateParametersFactory,
            ITriangleCoordinateParametersFactory triangleCoordinateParametersFactory,
            IPitchforkCoordinateParametersFactory pitchforkCoordinateParametersFactory,
            IFibonacciArcCoordinateParametersFactory fibonacciArcCoordinateParametersFactory,
            IFibonacciTimezonesCoordinateParametersFactory fibonacciTimezonesCoordinateParametersFactory,
            IFibonacciFanCoordinateParametersFactory fibonacciFanCoordinateParametersFactory)
        {
            _equidistantPriceChannelCoordinateParametersFactory = equidistantPriceChannelCoordinateParametersFactory;
            _fibonacciRetracementCoordinateParametersFactory = fibonacciRetracementCoordinateParametersFactory;
            _fibonacciExpansionCoordinateParametersFactory = fibonacciExpansionCoordinateParametersFactory;
            _mainThreadBeamCoordinateParametersFactory = mainThreadBeamCoordinateParametersFactory;
            _horizontalLineCoordinateParametersFactory = horizontalLineCoordinateParametersFactory;
            _verticalLineCoordinateParametersFactory = verticalLineCoordinateParametersFactory;
            _rectangleCoordinateParametersFactory = rectangleCoordinateParametersFactory;
            _ellipseCoordinateParametersFactory = ellipseCoordinateParametersFactory;
            _triangleCoordinateParametersFactory = triangleCoordinateParametersFactory;
            _pitchforkCoordinateParametersFactory = pitchforkCoordinateParametersFactory;
            _fibonacciArcCoordinateParametersFactory = fibonacciArcCoordinateParametersFactory;
            _fibonacciFanCoordinateParametersFactory = fibonacciFanCoordinateParametersFactory;
            _fibonacciTimezonesCoordinateParametersFactory = fibonacciTimezonesCoordinateParametersFactory;
        }

        /// <summary>
        /// Returns whatever the matching shape factory builds, so the size and content of the array
        /// depend on that factory.
        /// </summary>
        public IDrawingParametersSheetParameterViewModel[] Create(IMainThreadDrawing drawing)
        {
            // Cases are tested from top to bottom and the first type that matches wins. A drawing
            // that implements more than one of these interfaces is handled by the earlier case, so
            // moving a case can change which parameters a drawing gets.
            switch (drawing)
            {
                // Equidistant channel and the two Fibonacci cases are tested before beam, line and
                // shape cases; each hands the typed drawing straight to its own factory.
                case IMainThreadEquidistantPriceChannel equidistantPriceChannel:
                    return _equidistantPriceChannelCoordinateParametersFactory.CreateParameters(equidistantPriceChannel);
                case IMainThreadFibonacciRetracement fibonacciRetracement:
                    return _fibonacciRetracementCoordinateParametersFactory.CreateParameters(fibonacciRetracement);
                case IMainThreadFibonacciExpansion fibonacciExpansion:
                    return _fibonacciExpansionCoordinateParametersFactory.CreateParameters(fibonacciExpansion);
                case IMainThreadBeam beam:
                    return _mainThreadBeamCoordinateParametersFactory.CreateParameters(beam);
                // The two line cases match IHorizontalLine and IVerticalLine rather than
                // main-thread interfaces like the other cases, so any drawing of those types
                // reaches them unless an earlier case caught it.
                case IHorizontalLine horizontalLine:
                    return _horizontalLineCoordinateParametersFactory.CreateParameters(horizontalLine);
                case IVerticalLine verticalLine:
                    return _verticalLineCoordinateParametersFactory.CreateParameters(verticalLine);
                // Ellipse is tested before rectangle, so a drawing that is both gets ellipse
                // coordinates.
                case IMainThreadEllipse ellipse:
                    return _ellipseCoordinateParametersFactory.CreateParameters(ellipse);
                case IMainThreadRectangle rectangle:
                    return _rectangleCoordinateParametersFactory.CreateParameters(rectangle);
                case IMainThreadTriangle triangle:
                    return _triangleCoordinateParametersFactory.CreateParameters(triangle);
                case IMainThreadPitchfork pitchfork:
                    return _pitchforkCoordinateParametersFactory.CreateParameters(pitchfork);
                case IMainThreadFibonacciArc fibonacciArc:
                    return _fibonacciArcCoordinateParametersFactory.CreateParameters(fibonacciArc);
                case IMainThreadFibonacciFan fibonacciFan:
                    return _fibonacciFanCoordinateParametersFactory.CreateParameters(fibonacciFan);
                case IMainThreadFibonacciTimezones fibonacciTimezones:
                    return _fibonacciTimezonesCoordinateParametersFactory.CreateParameters(fibonacciTimezones);
                // Reached for unknown drawing types and also for a null drawing, because type
                // patterns never match null. Array.Empty returns one shared, zero-length array, so
                // callers must not try to fill it.
                default:
                    return Array.Empty<IDrawingParametersSheetParameterViewModel>();
            }
        }
    }
}
