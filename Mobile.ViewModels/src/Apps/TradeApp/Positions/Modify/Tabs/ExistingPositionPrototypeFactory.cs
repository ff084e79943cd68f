/*
 * Creates an ExistingPositionPrototype from a position and its stop-loss and take-profit contexts;
 * it holds no state, so the single exported instance serves every caller.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
	[Export(InstanceKind.Single, typeof(IExistingPositionPrototypeFactory))]
	public class ExistingPositionPrototypeFactory : IExistingPositionPrototypeFactory
	{
		public IExistingPositionPrototype Create(IPosition position, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext)
		{
			return new ExistingPositionPrototype(position, stopLossContext, takeProfitContext);
		}
	}
}
