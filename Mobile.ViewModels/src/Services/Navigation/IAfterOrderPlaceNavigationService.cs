/*
 * Carries out the chosen after-order action for a symbol, using the given close-screen service.
 */
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IAfterOrderPlaceNavigationService
	{
		void NavigateTo(AfterPlaceOrderNavigationAction afterPlaceOrderNavigationAction, string symbolName, ICloseScreenService closeScreenService);
	}
}
