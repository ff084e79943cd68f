/*
 * Builds one-line log text for a back stack object: "null" for null, otherwise type name and hash
 * code, plus the hash code of its item for an IBackStackView.
 */
namespace Mobile.ViewModels.Services.Navigation.BackStack;

public static class BackStackFragmentExtensions
{
  public static string FormatForLog(this object backStackFragment)
  {
    if (backStackFragment == null)
      return "null";
    if (backStackFragment is IBackStackView backStackView)
      return string.Format("{0}, {1}, backStackItem.HashCode: {2}", backStackView.GetType().Name, backStackView.GetHashCode(), backStackView.BackStackItem?.GetHashCode());
    return string.Format("{0}, {1}", backStackFragment.GetType().Name, backStackFragment.GetHashCode());
  }
}
