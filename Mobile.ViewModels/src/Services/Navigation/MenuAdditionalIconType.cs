/*
 * Extra menu icon; its single value marks opening in an external browser.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public enum MenuAdditionalIconType
	{
		OpenInExternalBrowser
	}
}
