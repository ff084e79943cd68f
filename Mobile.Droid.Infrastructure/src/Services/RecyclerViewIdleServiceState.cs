/*
 * Internal idle service state: either idle or recently scrolled.
 */
namespace Mobile.Droid.Infrastructure.Services
{
  internal enum RecyclerViewIdleServiceState
  {
    Idle = 0,
    ScrolledRecently = 1
  }
}
