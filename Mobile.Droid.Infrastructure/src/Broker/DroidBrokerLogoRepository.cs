using System.Linq;
using Mobile.Infrastructure.Broker;

namespace Mobile.Droid.Infrastructure.Broker
{
  /// <summary>
  /// Small logos are drawables named broker_logo_small_ and the broker name, lower case, with
  /// every character that a resource name cannot hold made an underscore.
  /// </summary>
  public class DroidBrokerLogoRepository : BrokerLogoRepositoryBase
  {
    public DroidBrokerLogoRepository(IImageFromCommonResourcesProvider imageFromCommonResourcesProvider,
      IBrokerColorCalculator brokerColorCalculator)
      : base(imageFromCommonResourcesProvider, brokerColorCalculator)
    {
    }

    protected override string GetResourceNameForSmallLogo(string brokerName)
    {
      var name = (brokerName ?? string.Empty).ToLowerInvariant()
        .Select(c => c is >= 'a' and <= 'z' or >= '0' and <= '9' ? c : '_');
      return "broker_logo_small_" + new string(name.ToArray());
    }
  }
}
