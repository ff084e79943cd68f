/*
 * Holds a web view's can-go-back flag and the view interaction for going back.
 */
using Core.Binding.Interaction;

namespace Mobile.ViewModels.Controls.WebView
{
	public interface IWebViewContainer
	{
		bool CanGoBack { get; set; }
		IViewInteraction GoBackViewInteraction { get; }
	}
}
