/*
 * Generic ready-to-load provider for any domain object type with an id. It adds no members and
 * takes its readiness behaviour from ReadyStatusWrapper over the system ready monitor.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Instrumentation;

namespace Mobile.Infrastructure.Server;

public class DomainObjectsReadyToLoadProvider<TDomainObject> :
  ReadyStatusWrapper,
  IDomainObjectsReadyToLoadProvider<TDomainObject> where TDomainObject : IDomainObjectWithId
{
  public DomainObjectsReadyToLoadProvider(ISystemReadyMonitor systemReadyMonitor) : base(systemReadyMonitor)
  {
  }
}
