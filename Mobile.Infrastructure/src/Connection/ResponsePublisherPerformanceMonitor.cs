/*
 * When performance tracing is enabled, stores the time before a response is handled and measures
 * the elapsed milliseconds after it. The start time is shared instance state, so Before and After
 * calls must be paired.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Implementation;

namespace Mobile.Infrastructure.Connection;

[Export(InstanceKind.Single, typeof(IResponsePublisherPerformanceMonitor))]
public class ResponsePublisherPerformanceMonitor : IResponsePublisherPerformanceMonitor
{
    private DateTime _startTime;
    public void BeforeResponseHandled()
    {
        if (PerformanceTracingOptions.IsTracingEnabled is false)
        {
            return;
        }

        _startTime = DateTime.UtcNow;
    }

    public void AfterResponseHandled(Type responseType)
    {
        if (PerformanceTracingOptions.IsTracingEnabled is false)
        {
            return;
        }

        _ = (DateTime.UtcNow - _startTime).TotalMilliseconds;
    }
}
