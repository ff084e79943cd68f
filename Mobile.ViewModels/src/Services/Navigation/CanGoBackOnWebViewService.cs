/*
 * Holds a settable CanGoBack flag, exported as ICanGoBackOnWebViewService, with no other logic.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services.Navigation
{
	[Export(typeof(ICanGoBackOnWebViewService))]
	public sealed class CanGoBackOnWebViewService : ICanGoBackOnWebViewService
	{
		public bool CanGoBack { get; set; }
	}
}
