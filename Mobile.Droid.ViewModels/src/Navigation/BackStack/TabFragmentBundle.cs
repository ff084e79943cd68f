/*
 * Holds one string constant used as the key for a tab data context.
 */
namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public class TabFragmentBundle
    {
        public const string DataContextKey = "TabDataContextKey";
    }
}
