/*
 * Produces a memento by resolving the persistence service from the default component context and
 * asking it for the memento of the stored type. The instance therefore comes from that service
 * rather than being constructed by the container.
 */
using System;
using Core.Container;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    public class MementoServiceSource<TPersistenceService> : IServiceSource
        where TPersistenceService : IPersistenceService
    {
        private readonly Type _mementoType;

        public MementoServiceSource(Type mementoType)
        {
            _mementoType = mementoType;
        }

        public object Resolve(IResolutionContext resolutionContextForDependencies)
        {
            return resolutionContextForDependencies.DefaultComponentContext.Resolve<TPersistenceService>()
                .GetMementoByType(_mementoType);
        }
    }
}
