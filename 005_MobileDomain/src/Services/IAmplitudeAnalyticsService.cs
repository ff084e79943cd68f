using System;

namespace Mobile.Domain.Services
{
    public interface IAmplitudeAnalyticsService
    {
    }
}
