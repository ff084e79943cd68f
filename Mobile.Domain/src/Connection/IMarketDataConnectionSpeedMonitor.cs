/*
 * Reports the current speed category of the market data connection.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.Connection
{
    public interface IMarketDataConnectionSpeedMonitor
    {
        ConnectionSpeed ConnectionSpeed { get; }
    }
}
