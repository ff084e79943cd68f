/*
 * Inflate priorities, numbered 0 to 4 from Low to OnDemand.
 */
namespace Mobile.Droid.Infrastructure.Views
{
  public enum InflatePriority
  {
    Low = 0,
    Normal = 1,
    High = 2,
    Instant = 3,
    OnDemand = 4
  }
}
