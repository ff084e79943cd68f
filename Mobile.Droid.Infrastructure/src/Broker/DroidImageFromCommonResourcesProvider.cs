using Mobile.Domain.Broker;
using Mobile.Infrastructure.Broker;
using AndroidApplication = Android.App.Application;

namespace Mobile.Droid.Infrastructure.Broker
{
  /// <summary>
  /// Looks the name up among the app's drawables; null when there is none.
  /// </summary>
  public class DroidImageFromCommonResourcesProvider : IImageFromCommonResourcesProvider
  {
    public IBrokerLogo Get(string resourceName)
    {
      var context = AndroidApplication.Context;
      var drawableId = context.Resources.GetIdentifier(resourceName, "drawable", context.PackageName);
      return drawableId == 0 ? null : new DrawableBrokerLogo(drawableId);
    }
  }
}
