/*
 * Produces create-order parameters that preselect the Market tab and set nothing else, so no
 * symbol is specified.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory
{
	public class NotSpecifiedSymbolMarketOrderParametersFactory : ICreateMarketOrderViewModelParametersFactory
	{
		public CreateOrderViewModelParameters Create()
		{
			return new CreateOrderViewModelParameters { DesiredTabKind = CreateOrderTabKind.Market };
		}
	}
}
