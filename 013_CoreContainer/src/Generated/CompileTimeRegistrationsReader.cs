using System;
using System.Collections.Generic;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registry;

namespace Core.Container.Generated
{
    internal static class CompileTimeRegistrationsReader
    {
        /// <summary>
        /// The generated lookup returns the registrations of every service type of the matching
        /// implementation; only those for the requested type are taken.
        /// </summary>
        public static IEnumerable<IServiceSource> Read(ICompileTimeRegistrations registrations, Type serviceType)
        {
            var found = registrations.GetRegistrations(serviceType);
            if (found == null)
            {
                yield break;
            }

            foreach (var registration in found)
            {
                if (registration.ServiceType == serviceType)
                {
                    foreach (var source in registration.Sources)
                    {
                        yield return source;
                    }
                }
            }
        }
    }
}
