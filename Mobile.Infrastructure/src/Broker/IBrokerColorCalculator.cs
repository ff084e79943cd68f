/*
 * Derives a broker logo colour from an input string value.
 */
using Mobile.Domain.Broker;

namespace Mobile.Infrastructure.Broker
{
	public interface IBrokerColorCalculator
	{
		BrokerLogoColor Calculate(string value);
	}
}
