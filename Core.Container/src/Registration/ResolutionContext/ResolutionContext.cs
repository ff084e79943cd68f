/*
 * Bundles the scope, the resolve operation and the supplied arguments of one resolve so that
 * service sources can reach them; all three are fixed at construction.
 */
using Core.Container.Creation.Parameters;
using Core.Container.Dependency;
using Core.Container.Lifetime;

namespace Core.Container.Registration.ResolutionContext
{
    internal sealed class ResolutionContext : IResolutionContext
    {
        public ResolutionContext(LifetimeScope scope, ResolveOperation operation, SuppliedArguments arguments)
        {
            Scope = scope;
            Operation = operation;
            Arguments = arguments;
        }

        public LifetimeScope Scope { get; }

        public ResolveOperation Operation { get; }

        public SuppliedArguments Arguments { get; }

        /// <summary>
        /// The scope itself serves as the default component context.
        /// </summary>
        public IComponentContext DefaultComponentContext => Scope;
    }
}
