/*
 * Converts a broker logo colour into the Argb value used to draw it, with one fixed four-component
 * Argb.From entry for each named colour. An enum value outside the seven listed colours, such as a
 * cast integer, is not mapped and throws ArgumentOutOfRangeException naming the argument and
 * carrying the bad value.
 */
using System;
using Mobile.Domain.Broker;

namespace Mobile.ViewModels.Accounts
{
    public static class BrokerLogoColorExtensions
    {
        public static Core.Tools.System.Argb ToArgb(this BrokerLogoColor value)
        {
            return value switch
            {
                BrokerLogoColor.Red => Core.Tools.System.Argb.From(255, 255, 55, 95),
                BrokerLogoColor.Purple => Core.Tools.System.Argb.From(255, 191, 90, 242),
                BrokerLogoColor.Indigo => Core.Tools.System.Argb.From(255, 94, 92, 230),
                BrokerLogoColor.Blue => Core.Tools.System.Argb.From(255, 10, 132, 255),
                BrokerLogoColor.Green => Core.Tools.System.Argb.From(255, 50, 215, 75),
                BrokerLogoColor.Yellow => Core.Tools.System.Argb.From(255, 255, 159, 10),
                BrokerLogoColor.Grey => Core.Tools.System.Argb.From(255, 142, 142, 147),
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }
    }
}
