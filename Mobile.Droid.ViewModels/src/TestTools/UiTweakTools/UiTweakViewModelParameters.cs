/*
 * Empty parameter type that satisfies the page view model's generic base.
 */
namespace Mobile.Droid.ViewModels.TestTools.UiTweakTools
{
    public class UiTweakViewModelParameters
    {
    }
}
