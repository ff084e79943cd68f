/*
 * Checks a deserialized proxy list configuration and throws on the first problem found; it returns
 * nothing on success. It rejects a null root or a null proxy list, then runs three passes over the
 * list, which is turned into an array once. Every entry needs a DNS name or an IPv4 address in
 * HostName or IPAddress. Non-blank host names must be unique. Each entry needs at least one
 * environment, and every environment type must be live or demo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
    [Export(InstanceKind.Singleton, typeof(IJsonProxyCloudConfigurationValidator))]
    public class JsonProxyCloudConfigurationValidator : IJsonProxyCloudConfigurationValidator
    {
        public void Validate(JsonProxyCloudConfiguration proxyCloudConfiguration)
        {
            // The root is checked before ProxyList is read; reading ProxyList on a null root would
            // throw NullReferenceException instead of this ArgumentNullException.
            ValidateIsNotNull(proxyCloudConfiguration, nameof(proxyCloudConfiguration), "The root json object has not been deserialized.");
            ValidateIsNotNull(proxyCloudConfiguration.ProxyList, "proxyList", "The proxyList in ProxyCloudConfiguration has not been deserialized.");
            ValidateProxyList(proxyCloudConfiguration);
        }

        private void ValidateProxyList(JsonProxyCloudConfiguration proxyCloudConfiguration)
        {
            // ToArray enumerates ProxyList once, so all three checks below see the same entries.
            var proxyInfoListAsArray = proxyCloudConfiguration.ProxyList.ToArray();
            ValidateThatProxyListHasCorrectAddresses(proxyInfoListAsArray);
            ValidateThatProxyListDoesNotContainProxiesWithTheSameHostName(proxyInfoListAsArray);
            ValidateEnvironments(proxyInfoListAsArray);
        }

        private void ValidateEnvironments(JsonProxyInfo[] proxyInfoListAsArray)
        {
            foreach (var proxyInfo in proxyInfoListAsArray)
            {
                // Both a null array and an empty array fail here.
                if (proxyInfo.ProxyEnvironments.IsNullOrEmpty())
                {
                    throw new ArgumentException("Proxy must have at least one environment");
                }
                foreach (var proxyEnvironment in proxyInfo.ProxyEnvironments)
                {
                    // The comparison is case-sensitive, so "Live" fails with ArgumentException.
                    if (proxyEnvironment.EnvironmentType != "live" && proxyEnvironment.EnvironmentType != "demo")
                    {
                        throw new ArgumentException($"Wrong {proxyEnvironment.EnvironmentType} environment type. Only live, demo environment types are allowed");
                    }
                }
            }
        }

        private static void ValidateIsNotNull(object someObject, string parameterName, string errorMessage)
        {
            if (someObject is null)
            {
                throw new ArgumentNullException(parameterName, errorMessage);
            }
        }

        private static void ValidateThatProxyListDoesNotContainProxiesWithTheSameHostName(IEnumerable<JsonProxyInfo> proxyInfoListAsArray)
        {
            // Grouping uses default string equality, so "proxy1" and "PROXY1" count as different.
            // Blank host names are left out and may repeat freely.
            if (proxyInfoListAsArray.Where(proxyInfo => !string.IsNullOrWhiteSpace(proxyInfo.HostName)).GroupBy(proxyInfo => proxyInfo.HostName).Any(hostName => hostName.Count() > 1))
            {
                throw new ArgumentException("Proxy list contains more than one proxy with the same host name.");
            }
        }

        private static void ValidateThatProxyListHasCorrectAddresses(IEnumerable<JsonProxyInfo> proxyInfoListAsArray)
        {
            foreach (var proxyInfo in proxyInfoListAsArray)
            {
                if (!IsNetworkAddressValid(proxyInfo.HostName) && !IsNetworkAddressValid(proxyInfo.IPAddress))
                {
                    throw new ArgumentException("HostName or IPAddress must be specified");
                }
            }
        }

        private static bool IsNetworkAddressValid(string networkAddress)
        {
            // Uri.CheckHostName reports IPv6 or Unknown for other input, including null, so those
            // values are treated as invalid.
            return Uri.CheckHostName(networkAddress) == UriHostNameType.Dns || Uri.CheckHostName(networkAddress) == UriHostNameType.IPv4;
        }
    }
}
