/*
 * Returns a broker logo looked up by common-resource name.
 */
using Mobile.Domain.Broker;

namespace Mobile.Infrastructure.Broker
{
	public interface IImageFromCommonResourcesProvider
	{
		IBrokerLogo Get(string resourceName);
	}
}
