/*
 * Formats a channel name for display. It returns the name unchanged unless the additional channels
 * include the shared marker, in which case the name goes into a localized template.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Deals;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    [Export(InstanceKind.Instance, typeof(IChannelFormatter))]
    public class ChannelFormatter : IChannelFormatter
    {
        [NotNull]
        public string Format([NotNull] string channel, [NotNull] IEnumerable<AdditionalChannel> additionalChannels)
        {
            if (!additionalChannels.Contains(AdditionalChannel.Shared))
            {
                return channel;
            }

            // The channel name fills placeholder 0 of the localized template.
            return string.Format(MobileStrings.ChannelSharedFormat, channel);
        }
    }
}
