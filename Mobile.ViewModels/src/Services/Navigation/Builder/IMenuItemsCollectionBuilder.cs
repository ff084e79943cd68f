/*
 * Starts a fresh context in which a menu item array is built.
 */
namespace Mobile.ViewModels.Services.Navigation.Builder
{
	public interface IMenuItemsCollectionBuilder
	{
		IMenuItemsCollectionBuildingContext Create();
	}
}
