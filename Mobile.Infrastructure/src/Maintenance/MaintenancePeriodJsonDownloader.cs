/*
 * Fetches the maintenance window JSON from the build configuration's MaintenanceUrl and turns it
 * into an IMaintenancePeriodInfo. A null download result or a failed deserialization yields null
 * rather than an exception, so callers must treat null as no usable period.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Connection.Http;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.JsonSerialization;
using Mobile.Infrastructure.Server.Connection.Maintenance;

namespace Mobile.Infrastructure.Maintenance;

[Export(InstanceKind.Singleton, typeof(IMaintenancePeriodJsonDownloader))]
public class MaintenancePeriodJsonDownloader : IMaintenancePeriodJsonDownloader
{
    #region Fields

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MaintenancePeriodJsonDownloader));
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IDownloadService _downloadService;
    private readonly IJsonSerializationService _jsonSerializationService;

    #endregion

    #region Ctor

    public MaintenancePeriodJsonDownloader(IDownloadService downloadService, IBuildConfiguration buildConfiguration, IJsonSerializationService jsonSerializationService)
    {
        _downloadService = downloadService;
        _buildConfiguration = buildConfiguration;
        _jsonSerializationService = jsonSerializationService;
    }

    #endregion

    #region IMaintenancePeriodJsonDownloader Members

    public async Task<IMaintenancePeriodInfo> GetPeriodInfo(IPublicCancellationToken cancellationToken)
    {
        _logger.Info("Downloading maintenance period json");
        var json = await _downloadService.DownloadAsStringAsync(_buildConfiguration.MaintenanceUrl, cancellationToken);
        // The raw JSON is logged at Info level on every call, even when it is null.
        _logger.Info("maintenance period json: " + json);

        if (json == null)
            return null;

        // Only deserialization is guarded: errors thrown by the download call itself reach the
        // caller, while malformed JSON is logged and reported as null.
        try
        {
            // Deserialized as the concrete MaintenancePeriodInfo, which maps the maintenanceStart
            // and maintenanceEnd keys.
            return _jsonSerializationService.Deserialize<MaintenancePeriodInfo>(json);
        }
        catch (Exception e)
        {
            _logger.Info(e);
            _logger.DevError("Exception during deserialize maintenance period json");
            return null;
        }
    }

    #endregion
}
