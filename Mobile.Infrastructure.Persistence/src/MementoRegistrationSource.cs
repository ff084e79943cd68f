/*
 * Lets the container supply any requested type that implements IRootMemento without a registration
 * of its own. For such a type it returns a MementoServiceSource bound to that type and to the
 * persistence service type argument; for any other type it returns false with a null source.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    public class MementoRegistrationSource<TPersistenceService>
        : IDynamicRegistrationSource
            where TPersistenceService : IPersistenceService
    {
        public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
            [NotNullWhen(true)] out IServiceSource? serviceSource)
        {
            if (typeof(IRootMemento).GetTypeInfo().IsAssignableFrom(
                    serviceType.GetTypeInfo()))
            {
                serviceSource = new MementoServiceSource<TPersistenceService>(serviceType);
                return true;
            }

            serviceSource = null;
            return false;
        }
    }
}
