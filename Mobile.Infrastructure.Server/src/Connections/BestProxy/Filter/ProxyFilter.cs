/*
 * Decides whether a proxy is usable by requiring connection entries under four keys. The "cs",
 * "bt" and "cp" entries each need at least one plant. The "ci" entry needs an online plant outside
 * a skipped name range. A proxy without a connections collection fails every check.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using System.Linq;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Filter
{
	public sealed class ProxyFilter : IProxyFilter
	{
		public bool Matches(IProxyInfo proxyInfo)
		{
			return
				HasMatchingCServer(proxyInfo) &&
				HasMatchingBlotter(proxyInfo) &&
				HasMatchingCid(proxyInfo) &&
				HasMatchingCopy(proxyInfo);
		}

		public static bool HasMatchingCopy(IProxyInfo proxyInfo)
		{
			var connectionsInfo = proxyInfo.ConnectionsCollection?.Connections.GetValueOrDefault("cp");

			return connectionsInfo != null && connectionsInfo.Plants.Any();
		}

		public static bool HasMatchingCid(IProxyInfo proxyInfo)
		{
			var connectionsInfo = proxyInfo.ConnectionsCollection?.Connections.GetValueOrDefault("ci");

			if (connectionsInfo == null)
			{
				return false;
			}

			foreach (var plant in connectionsInfo.Plants)
			{
				var environment = plant.Environment;

				// Example: "livenode91" leaves "91", which starts with 9 followed by a digit, so
				// that plant is skipped; "livenode9" leaves "9" and is kept.
				if (environment.StartsWith("livenode"))
				{
					environment = environment.Substring(8, environment.Length - 8);

					if (environment.StartsWith("9") && environment.Length > 1 && char.IsDigit(environment[1]))
					{
						continue;
					}
				}

				// The first online plant that is not skipped makes the check pass; offline plants
				// are passed over.
				if (plant.IsOnline)
				{
					return true;
				}
			}

			return false;
		}

		public static bool HasMatchingBlotter(IProxyInfo proxyInfo)
		{
			var connectionsInfo = proxyInfo.ConnectionsCollection?.Connections.GetValueOrDefault("bt");

			return connectionsInfo != null && connectionsInfo.Plants.Any();
		}

		public static bool HasMatchingCServer(IProxyInfo proxyInfo)
		{
			var connectionsInfo = proxyInfo.ConnectionsCollection?.Connections.GetValueOrDefault("cs");

			return connectionsInfo != null && !connectionsInfo.Plants.IsEmpty();
		}
	}
}
