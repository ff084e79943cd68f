/*
 * Kinds of memory trim notifications, explicitly numbered 0 to 6, passed to the trim status
 * service.
 */
namespace Mobile.Droid.Infrastructure.Application
{
  public enum MemoryTrimEventType
  {
    RunningModerate = 0,
    RunningLow = 1,
    RunningCritical = 2,
    UiHidden = 3,
    Background = 4,
    Moderate = 5,
    Complete = 6
  }
}
