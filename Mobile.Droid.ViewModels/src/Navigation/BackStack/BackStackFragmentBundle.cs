/*
 * Defines the bundle key under which a back stack item's id is stored.
 */
namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
	public class BackStackFragmentBundle
	{
		public const string BackStackItemIdKey = "BackStackItemKey";
	}
}
