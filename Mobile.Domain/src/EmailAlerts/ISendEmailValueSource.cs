using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.EmailAlerts
{
    /// <summary>
    /// Whether email is sent for one alert.
    /// </summary>
    public interface ISendEmailValueSource : IValueSource<bool>, IDisposable
    {
    }
}
