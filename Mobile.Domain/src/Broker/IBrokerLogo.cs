/*
 * Broker logo type; it declares no members of its own.
 */
using System;

namespace Mobile.Domain.Broker
{
    public interface IBrokerLogo
    {
    }
}
