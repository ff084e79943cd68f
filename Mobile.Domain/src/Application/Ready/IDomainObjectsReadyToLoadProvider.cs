using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Application.Ready
{
    /// <summary>
    /// Tells when objects of one kind may be loaded from the server.
    /// </summary>
    public interface IDomainObjectsReadyToLoadProvider<TDomainObject> : IReadyStatusProvider
        where TDomainObject : IDomainObjectWithId
    {
    }
}
