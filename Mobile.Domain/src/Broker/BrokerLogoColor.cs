/*
 * Named colors for broker logos, from Red through Grey.
 */
using System;

namespace Mobile.Domain.Broker
{
    public enum BrokerLogoColor
    {
        Red,
        Purple,
        Indigo,
        Blue,
        Green,
        Yellow,
        Grey,
    }
}
