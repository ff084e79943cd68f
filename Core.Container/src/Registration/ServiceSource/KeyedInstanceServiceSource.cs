/*
 * Pairs an instance key with a factory and leaves every reuse decision to the scope. Resolve
 * passes both, with the context, to the resolving scope's GetInstance, so the key decides whether
 * a kept instance is returned or a new one is made. Both constructor arguments are required.
 */
using System;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Storage;

namespace Core.Container.Registration.ServiceSource
{
    /// <summary>
    /// Creates instances through the dependency factory and keeps them as the key's lifetime
    /// says.
    /// </summary>
    public sealed class KeyedInstanceServiceSource : IServiceSource
    {
        public KeyedInstanceServiceSource(InstanceKey key, IDependencyFactory dependencyFactory)
        {
            Key = key ?? throw new ArgumentNullException(nameof(key));
            DependencyFactory = dependencyFactory ?? throw new ArgumentNullException(nameof(dependencyFactory));
        }

        public InstanceKey Key { get; }

        public IDependencyFactory DependencyFactory { get; }

        public object Resolve(IResolutionContext resolutionContextForDependencies)
        {
            // Only this container's ResolutionContext carries the scope needed below. Any other
            // IResolutionContext implementation is rejected with ArgumentException.
            var context = resolutionContextForDependencies as ResolutionContext.ResolutionContext
                          ?? throw new ArgumentException("The context does not come from this container.", nameof(resolutionContextForDependencies));

            return context.Scope.GetInstance(Key, DependencyFactory, context);
        }
    }
}
