/*
 * Creates ICloseScreenService instances, which callers then initialize with a screen.
 */
namespace Mobile.ViewModels.Services.Navigation.CloseScreen
{
	public interface ICloseScreenServiceFactory
	{
		ICloseScreenService Create();
	}
}
