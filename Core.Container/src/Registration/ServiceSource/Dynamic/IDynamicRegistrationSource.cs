using System;
using System.Diagnostics.CodeAnalysis;

namespace Core.Container.Registration.ServiceSource.Dynamic
{
    /// <summary>
    /// Asked for a service type that has no registration of its own.
    /// </summary>
    public interface IDynamicRegistrationSource
    {
        bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, [NotNullWhen(true)] out IServiceSource serviceSource);
    }

    public interface IDynamicRegistrationSearchContext
    {
    }

    internal sealed class DynamicRegistrationSearchContext : IDynamicRegistrationSearchContext
    {
        public static readonly DynamicRegistrationSearchContext Instance = new DynamicRegistrationSearchContext();
    }
}
