/*
 * Pings one address up to the requested number of times, one after another, reusing a single Ping
 * instance. It stops early when cancellation is requested. The result carries the number of
 * attempts sent, the number of successes, the average round trip and the error texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Infrastructure.Network.Ping;

namespace Mobile.Droid.Infrastructure.Network
{
  /// <summary>Sends ICMP echo requests one after another and sums up the replies.</summary>
  public class DroidPingApiWrapper : IPingApiWrapper
  {
    public async Task<CustomPingResult> PingAddressAsync(string address, int times, TimeSpan eachAttemptTimeout, IPublicCancellationToken publicCancellationToken)
    {
      var roundTrips = new List<long>();
      var errors = new List<string>();
      var sent = 0;
      using (var ping = new Ping())
      {
        // Cancellation is checked only between attempts, so an attempt already in flight runs
        // until it replies or times out.
        for (var i = 0; i < times && !publicCancellationToken.SystemThreadingToken.IsCancellationRequested; i++)
        {
          sent++;
          try
          {
            // The int cast truncates the timeout to whole milliseconds.
            var reply = await ping.SendPingAsync(address, (int)eachAttemptTimeout.TotalMilliseconds);
            if (reply.Status == IPStatus.Success)
            {
              roundTrips.Add(reply.RoundtripTime);
            }
            else
            {
              // Replies that are not successful, such as timeouts, are recorded by their status
              // name rather than being thrown.
              errors.Add(reply.Status.ToString());
            }
          }
          catch (PingException e)
          {
            // The inner exception's message is used when there is one; otherwise the
            // PingException's own message is used. Other exception types are not caught.
            errors.Add(e.InnerException?.Message ?? e.Message);
          }
        }
      }

      // The average covers successful replies only and is truncated to long. For example, replies
      // of 10 and 15 ms give 12. With no successes the average is 0 rather than throwing.
      return new CustomPingResult(address, sent, roundTrips.Count, roundTrips.Count == 0 ? 0 : (long)roundTrips.Average(), errors);
    }
  }
}
