/*
 * Returns the channel string through a method rather than a property.
 */
using System;

namespace Mobile.Domain.Application.Configuration
{
    public interface IChannelProvider
    {
        string GetChannel();
    }
}
