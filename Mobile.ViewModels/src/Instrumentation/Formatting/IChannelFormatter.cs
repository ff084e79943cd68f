/*
 * Formats a channel together with its additional channels into one display string.
 */
using System.Collections.Generic;
using Mobile.Domain.Deals;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface IChannelFormatter
    {
        string Format(string channel, IEnumerable<AdditionalChannel> additionalChannels);
    }
}
