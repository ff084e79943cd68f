/*
 * The two back button styles a screen can use: Cancel or Back.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public enum BackButtonType
	{
		Cancel,
		Back
	}
}
