using System;
using System.Collections.Generic;
using Core.Container.Registration.ServiceSource;

namespace Core.Container.Build
{
    /// <summary>
    /// The sources registered for one service type. Filled on one thread before the container is
    /// built.
    /// </summary>
    public sealed class SingleThreadComponentRegistration
    {
        private readonly List<IServiceSource> _sources = new List<IServiceSource>();

        public SingleThreadComponentRegistration(Type serviceType)
        {
            ServiceType = serviceType ?? throw new ArgumentNullException(nameof(serviceType));
        }

        public Type ServiceType { get; }

        public IReadOnlyList<IServiceSource> Sources => _sources;

        public void Add(IServiceSource serviceSource)
        {
            _sources.Add(serviceSource ?? throw new ArgumentNullException(nameof(serviceSource)));
        }
    }
}
