using Mobile.Domain.Broker;

namespace Mobile.Droid.Infrastructure.Broker
{
  /// <summary>
  /// A broker logo that the app's resources hold as a drawable.
  /// </summary>
  public sealed record DrawableBrokerLogo(int DrawableId) : IBrokerLogo;
}
