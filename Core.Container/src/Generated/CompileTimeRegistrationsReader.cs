using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registry;

namespace Core.Container.Generated
{
    internal static class CompileTimeRegistrationsReader
    {
        /// <summary>
        /// The generated lookup returns the registrations of every service type of the matching
        /// implementation. One registration is one instance: its sources are kept in
        /// <paramref name="read"/> for each type it names, and serve those types when they are asked
        /// for later, instead of the registrations their own lookups would make again.
        /// </summary>
        public static IEnumerable<IServiceSource> Read(ICompileTimeRegistrations registrations, Type serviceType, Dictionary<Type, IServiceSource[]> read)
        {
            lock (read)
            {
                if (!read.TryGetValue(serviceType, out var sources))
                {
                    foreach (var group in (registrations.GetRegistrations(serviceType) ?? Array.Empty<Build.SingleThreadComponentRegistration>()).GroupBy(r => r.ServiceType))
                    {
                        if (group.Key == serviceType || !read.ContainsKey(group.Key))
                        {
                            read[group.Key] = group.SelectMany(r => r.Sources).ToArray();
                        }
                    }

                    sources = read.TryGetValue(serviceType, out var found) ? found : Array.Empty<IServiceSource>();
                    read[serviceType] = sources;
                }

                return sources;
            }
        }
    }
}
