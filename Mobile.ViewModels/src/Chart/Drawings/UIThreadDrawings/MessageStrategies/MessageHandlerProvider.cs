/*
 * Chooses the message strategy for a UI-thread drawing type. The constructor receives all fifteen
 * strategies and keeps them in readonly fields. GetHandler maps each UIThreadDrawingType case to
 * exactly one of them and returns it as IDrawingTypeMessageHandler. That return compiles only
 * because every strategy interface converts implicitly to that type. Callers that know only a
 * drawing type use it to reach the per-type code that builds and applies create, settings and
 * points messages, such as FibonacciTimezonesMessageStrategy and PitchforkMessageStrategy.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    [Export(typeof (IMessageHandlerProvider))]
    public sealed class MessageHandlerProvider : IMessageHandlerProvider
    {
        /// <summary>
        /// Each field holds one injected strategy for the provider's whole life; none is created or
        /// replaced after construction.
        /// </summary>
        private readonly IArrowLineMessageStrategy _arrowLineMessageStrategy;
        private readonly IBeamMessageStrategy _beamMessageStrategy;
        private readonly IEllipseMessageStrategy _ellipseMessageStrategy;
        private readonly IEquidistantPriceChannelMessageStrategy _equidistantPriceChannelMessageStrategy;
        private readonly IFibonacciArcMessageStrategy _fibonacciArcMessageStrategy;
        private readonly IFibonacciExpansionMessageStrategy _fibonacciExpansionMessageStrategy;
        private readonly IFibonacciFanMessageStrategy _fibonacciFanMessageStrategy;
        private readonly IFibonacciRetracementMessageStrategy _fibonacciRetracementMessageStrategy;
        private readonly IFibonacciTimezonesMessageStrategy _fibonacciTimezonesMessageStrategy;
        private readonly IHorizontalLineMessageStrategy _horizontalLineMessageStrategy;
        private readonly IPitchforkMessageStrategy _pitchforkMessageStrategy;
        private readonly IRectangleMessageStrategy _rectangleMessageStrategy;
        private readonly ITextMessageStrategy _textMessageStrategy;
        private readonly ITriangleMessageStrategy _triangleMessageStrategy;
        private readonly IVerticalLineMessageStrategy _verticalLineMessageStrategy;

        /// <summary>
        /// Arguments are stored as given, with no null checks, so GetHandler returns exactly what
        /// was supplied. The parameter order differs from the field order, which matters only to
        /// callers that pass arguments by position.
        /// </summary>
        public MessageHandlerProvider(
            ITextMessageStrategy textMessageStrategy,
            IRectangleMessageStrategy rectangleMessageStrategy, 
            IEllipseMessageStrategy ellipseMessageStrategy,
            IFibonacciRetracementMessageStrategy fibonacciRetracementMessageStrategy, 
            IFibonacciExpansionMessageStrategy fibonacciExpansionMessageStrategy,
            IVerticalLineMessageStrategy verticalLineMessageStrategy, 
            IEquidistantPriceChannelMessageStrategy equidistantPriceChannelMessageStrategy, 
            IBeamMessageStrategy beamMessageStrategy, 
            IHorizontalLineMessageStrategy horizontalLineMessageStrategy, 
            IArrowLineMessageStrategy arrowLineMessageStrategy, 
            ITriangleMessageStrategy triangleMessageStrategy, 
            IPitchforkMessageStrategy pitchforkMessageStrategy, 
            IFibonacciArcMessageStrategy fibonacciArcMessageStrategy, 
            IFibonacciFanMessageStrategy fibonacciFanMessageStrategy, 
            IFibonacciTimezonesMessageStrategy fibonacciTimezonesMessageStrategy)
        {
            _textMessageStrategy = textMessageStrategy;
            _rectangleMessageStrategy = rectangleMessageStrategy;
            _ellipseMessageStrategy = ellipseMessageStrategy;
            _fibonacciRetracementMessageStrategy = fibonacciRetracementMessageStrategy;
            _fibonacciExpansionMessageStrategy = fibonacciExpansionMessageStrategy;
            _verticalLineMessageStrategy = verticalLineMessageStrategy;
            _equidistantPriceChannelMessageStrategy = equidistantPriceChannelMessageStrategy;
            _beamMessageStrategy = beamMessageStrategy;
            _horizontalLineMessageStrategy = horizontalLineMessageStrategy;
            _arrowLineMessageStrategy = arrowLineMessageStrategy;
            _triangleMessageStrategy = triangleMessageStrategy;
            _pitchforkMessageStrategy = pitchforkMessageStrategy;
            _fibonacciArcMessageStrategy = fibonacciArcMessageStrategy;
            _fibonacciFanMessageStrategy = fibonacciFanMessageStrategy;
            _fibonacciTimezonesMessageStrategy = fibonacciTimezonesMessageStrategy;
        }

        #region IMessageHandlerProvider methods

        /// <summary>
        /// The lookup is a fixed switch with no caching or state, so repeated calls with the same
        /// type return the same instance. Adding a drawing type needs both a constructor parameter
        /// and a case here; without the case it reaches the default and throws.
        /// </summary>
        public IDrawingTypeMessageHandler GetHandler(UIThreadDrawingType drawingType)
        {
            switch (drawingType)
            {
                case UIThreadDrawingType.Beam:
                    return _beamMessageStrategy;

                // The plain Fibonacci value selects the retracement strategy; there is no separate
                // retracement member in this switch.
                case UIThreadDrawingType.Fibonacci:
                    return _fibonacciRetracementMessageStrategy;

                case UIThreadDrawingType.FibonacciExpansion:
                    return _fibonacciExpansionMessageStrategy;

                case UIThreadDrawingType.Text:
                    return _textMessageStrategy;

                case UIThreadDrawingType.Rectangle:
                    return _rectangleMessageStrategy;

                case UIThreadDrawingType.Ellipse:
                    return _ellipseMessageStrategy;

                case UIThreadDrawingType.VerticalLine:
                    return _verticalLineMessageStrategy;

                case UIThreadDrawingType.EquidistantPriceChannel:
                    return _equidistantPriceChannelMessageStrategy;

                case UIThreadDrawingType.HorizontalLine:
                    return _horizontalLineMessageStrategy;

                case UIThreadDrawingType.ArrowLine:
                    return _arrowLineMessageStrategy;

                case UIThreadDrawingType.Triangle:
                    return _triangleMessageStrategy;

                case UIThreadDrawingType.Pitchfork:
                    return _pitchforkMessageStrategy;

                case UIThreadDrawingType.FibonacciArc:
                    return _fibonacciArcMessageStrategy;

                // Returns the FibonacciTimezonesMessageStrategy instance injected through the last
                // constructor parameter.
                case UIThreadDrawingType.FibonacciTimezones:
                    return _fibonacciTimezonesMessageStrategy;

                case UIThreadDrawingType.FibonacciFan:
                    return _fibonacciFanMessageStrategy;

                // Any value without a case throws ArgumentOutOfRangeException with the parameter
                // name, the offending value and a null message. This includes an integer cast to
                // the enum that matches no member.
                default:
                    throw new ArgumentOutOfRangeException("drawingType", drawingType, null);
            }

        }

        #endregion
    }
}
