/*
 * Formats a back stack item for logs as its view model type name and hash code, or as "null".
 */
namespace Mobile.ViewModels.Services.Navigation.BackStack;

public static class BackStackItemExtensions
{
  public static string FormatForLog(this IBackStackItem backStackItem)
  {
    if (backStackItem == null)
      return "null";
    return string.Format("{0}, hashCode: {1}", backStackItem.ViewModelType.Name, backStackItem.GetHashCode());
  }
}
