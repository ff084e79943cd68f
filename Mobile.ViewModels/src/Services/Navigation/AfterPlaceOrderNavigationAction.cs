/*
 * Where navigation goes after an order is placed: positions, orders, or back.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public enum AfterPlaceOrderNavigationAction
	{
		NavigateToPositions,
		NavigateToOrders,
		NavigateBack,
	}
}
