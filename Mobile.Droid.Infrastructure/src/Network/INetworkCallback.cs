/*
 * Exposes one parameterless Invalidated event to network callback subscribers.
 */
using System;

namespace Mobile.Droid.Infrastructure.Network
{
  public interface INetworkCallback
  {
    event Action Invalidated;
  }
}
