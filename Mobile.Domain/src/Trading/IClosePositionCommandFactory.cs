/*
 * Marker interface for close-position command factories; it declares no members.
 */
using System;

namespace Mobile.Domain.Trading
{
    public interface IClosePositionCommandFactory
    {
    }
}
