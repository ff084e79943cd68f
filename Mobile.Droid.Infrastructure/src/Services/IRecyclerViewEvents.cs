/*
 * Holds scroll listeners and lets callers raise a scroll change to them.
 */
using Mobile.Domain.Application.Events;

namespace Mobile.Droid.Infrastructure.Services
{
  public interface IRecyclerViewEvents
  {
    IEvent<IRecyclerEventsListener> Event { get; }

    void RaiseScrollChanged();
  }
}
