/*
 * Turns proxy list JSON text into a domain IProxyConfiguration in three ordered steps:
 * deserialize, validate, convert. A deserialization failure is logged together with the raw
 * content and then rethrown unchanged. Validation exceptions pass through without logging.
 * Conversion maps each JSON proxy entry and its environments into domain objects and turns the
 * millisecond date into a DateTime.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Time;
using Mobile.Domain.Connection;
using ProxyEnvironment = Mobile.Domain.Connection.ProxyEnvironment;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
    [Export(InstanceKind.Singleton, typeof(IProxyCloudConfigurationParser))]
    public class ProxyCloudConfigurationParser : IProxyCloudConfigurationParser
    {
        private readonly IJsonProxyCloudConfigurationParser _jsonProxyCloudConfigurationParser;
        private readonly IJsonProxyCloudConfigurationValidator _jsonProxyCloudConfigurationValidator;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProxyCloudConfigurationParser));

        public ProxyCloudConfigurationParser(
            IJsonProxyCloudConfigurationParser jsonProxyCloudConfigurationParser,
            IJsonProxyCloudConfigurationValidator jsonProxyCloudConfigurationValidator)
        {
            _jsonProxyCloudConfigurationParser = jsonProxyCloudConfigurationParser;
            _jsonProxyCloudConfigurationValidator = jsonProxyCloudConfigurationValidator;
        }

        public IProxyConfiguration Parse(string content)
        {
            var proxyCloudConfiguration = ParseContent(content);

            // Validation must come before conversion: ConvertToProxyConfiguration reads ProxyList
            // without a null check, and unvalidated entries could lack any usable address.
            _jsonProxyCloudConfigurationValidator.Validate(proxyCloudConfiguration);

            return ConvertToProxyConfiguration(proxyCloudConfiguration);
        }

        private JsonProxyCloudConfiguration ParseContent(string content)
        {
            try
            {
                return _jsonProxyCloudConfigurationParser.Parse(content);
            }
            catch (Exception ex)
            {
                // The full payload is logged at Warn level before the error so the failing input
                // can be inspected. It is logged however large it is.
                _logger.Warn("JSON Content:");
                _logger.Warn(content);
                _logger.Error(ex, "Exception happened during parsing the proxy list in form of JSON");
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }

        private static ProxyConfiguration ConvertToProxyConfiguration(
            JsonProxyCloudConfiguration proxyCloudConfiguration)
        {
            // ToArray builds all entries eagerly, before ProxyConfiguration is constructed.
            var proxyInfo = proxyCloudConfiguration.ProxyList.Select(ConvertProxyInfo).ToArray();

            // For example, a Date of 0 is passed to GetDateTimeFromMilliseconds as zero
            // milliseconds.
            return new ProxyConfiguration(proxyCloudConfiguration.Date.GetDateTimeFromMilliseconds(),
                proxyCloudConfiguration.ClientIp, proxyInfo);
        }

        private static IProxyInfo ConvertProxyInfo(JsonProxyInfo jsonProxyInfo)
        {
            // The second argument is always null here, because the JSON has no field for it.
            return new ProxyInfo(jsonProxyInfo.IPAddress, null, jsonProxyInfo.FriendlyName,
                jsonProxyInfo.HostName, jsonProxyInfo.UseIpAddress,
                ConvertEnvironment(jsonProxyInfo.ProxyEnvironments));
        }

        private static ProxyEnvironment[] ConvertEnvironment(JsonProxyEnvironment[]? jsonProxyEnvironments)
        {
            // A null envs array yields an empty environment array instead of failing. When the
            // call comes through Parse, the validator has already rejected null or empty arrays.
            return jsonProxyEnvironments is not null
                ? jsonProxyEnvironments.Select(CreateProxyEnvironment).ToArray()
                : System.Array.Empty<ProxyEnvironment>();
        }

        private static ProxyEnvironment CreateProxyEnvironment(JsonProxyEnvironment environment)
        {
            return new ProxyEnvironment(environment.EnvironmentType, environment.EnvironmentName);
        }
    }
}
