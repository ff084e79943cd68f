/*
 * Registers with the container builder every exported class that reflection finds in the given
 * assemblies.
 */
using System.Linq;
using System.Reflection;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Exports;
using Core.Container.Registration.ServiceSource;
using Core.Container.Storage;

namespace Core.Container.AttributeRegistrations
{
    /// <summary>
    /// Registers the classes of the given assemblies that carry export attributes, as the
    /// generated compile-time registrations do without reflection.
    /// </summary>
    public static class ReflectionRegistrations
    {
        public static void Register(IContainerBuilder builder, params Assembly[] assemblies)
        {
            // Distinct keeps an assembly that is listed twice from being scanned and registered
            // twice.
            foreach (var export in assemblies.Distinct().SelectMany(ExportDescription.ReadAll))
            {
                // One source is built per export and added to the registration of each of its
                // service types, so all of them draw on the same keyed source.
                var source = new KeyedInstanceServiceSource(
                    InstanceKey.CreateRuntimeKey(export.InstanceKind, export.Owned, export.ImplementationType, null, export.Contract),
                    new ReflectionDependencyFactory(export.ImplementationType));

                foreach (var serviceType in export.ServiceTypes)
                {
                    var registration = new SingleThreadComponentRegistration(serviceType);
                    registration.Add(source);
                    builder.Register(registration);
                }
            }
        }
    }
}
