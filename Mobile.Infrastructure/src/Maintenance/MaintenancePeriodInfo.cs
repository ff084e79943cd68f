/*
 * A serializable maintenance window stored as two long counts of seconds since 1970, under the
 * JSON names maintenanceStart and maintenanceEnd; the DateTime properties convert them back on
 * every read.
 */
using System;
using Core.Tools.Time;
using Mobile.Infrastructure.Server.Connection.Maintenance;
using Newtonsoft.Json;

namespace Mobile.Infrastructure.Maintenance;

[Serializable]
public class MaintenancePeriodInfo : IMaintenancePeriodInfo
{
    #region Ctor

    /// <summary>
    /// Lets a deserializer create the object and then set the two counts.
    /// </summary>
    public MaintenancePeriodInfo()
    {
    }

    /// <summary>
    /// Stores whole seconds as longs, so sub-second parts of the inputs are not kept.
    /// </summary>
    public MaintenancePeriodInfo(DateTime maintenanceStart, DateTime maintenanceEnd)
    {
        MaintenanceStartUnixFormat = maintenanceStart.GetTotalSecondsFrom1970();
        MaintenanceEndUnixFormat = maintenanceEnd.GetTotalSecondsFrom1970();
    }

    #endregion

    #region Properties

    [JsonProperty("maintenanceStart")]
    public long MaintenanceStartUnixFormat { get; set; }

    [JsonProperty("maintenanceEnd")]
    public long MaintenanceEndUnixFormat { get; set; }

    public DateTime MaintenanceStart
    {
        get { return UnixTimeFormatHelper.GetDateTimeFromSeconds(MaintenanceStartUnixFormat); }
    }

    public DateTime MaintenanceEnd
    {
        get { return UnixTimeFormatHelper.GetDateTimeFromSeconds(MaintenanceEndUnixFormat); }
    }

    #endregion
}
