/*
 * Creates value sources for how far a position's stop-loss and take-profit levels are from the
 * current price, using the order values factory. The position's trade side is inverted because
 * these levels close the position on the opposite side. Only the stop-loss passes its trigger
 * method. A position without a level gets one shared constant source that always yields null.
 */
using Core.Container.Attributes;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Orders;

namespace Mobile.ViewModels.Positions
{
    [Export(InstanceKind.Singleton, typeof(IPositionValuesFactory))]
    public sealed class PositionValuesFactory : IPositionValuesFactory
    {
        private readonly IOrderValuesFactory _orderValuesFactory;
        
        /// <summary>
        /// A single instance is shared by every position that lacks a level. It is disposed only
        /// when this factory is disposed.
        /// </summary>
        private readonly ConstantValueSource<decimal?> _nullValueSource =
            new ConstantValueSource<decimal?>(null);
        

        public PositionValuesFactory(IOrderValuesFactory orderValuesFactory)
        {
            _orderValuesFactory = orderValuesFactory;
        }

        public IValueSourcePerDependency<decimal?> CreateStopLossDistanceValue(IPosition position)
        {
            if (position.StopLoss == null)
            {
                return _nullValueSource;
            }

            return _orderValuesFactory.CreateCurrentDistanceValue(position.Symbol,
                position.TradeSide.Invert(), position.StopLoss.Value, position.StopLossTriggerMethod);
        }

        public IValueSourcePerDependency<decimal?> CreateTakeProfitDistanceValue(IPosition position)
        {
            if (position.TakeProfit == null)
            {
                return _nullValueSource;
            }

            // Unlike the stop-loss case, no trigger method is passed here, so the order factory's
            // default applies.
            return _orderValuesFactory.CreateCurrentDistanceValue(position.Symbol,
                position.TradeSide.Invert(), position.TakeProfit.Value);
        }

        /// <summary>
        /// Only the shared null source is disposed here. Sources created by the order values
        /// factory are not tracked by this class.
        /// </summary>
        public void Dispose()
        {
            _nullValueSource.Dispose();
        }
    }
}
