/*
 * Reduces the many InstanceKind names to seven lifetimes, and the many Owned names to one flag
 * saying whether the container disposes the instance. Get is the central switch. IsShared then
 * splits its result into lifetimes that reuse an instance and lifetimes that make a new one each
 * time. DefaultOwned chains the two, so an export that names no ownership gets one that matches
 * its lifetime. Ownership reads that choice back: Owned.No answers true and Owned.Yes answers
 * false, so shared instances are disposed by the container and new ones by the consumer.
 */
using Core.Container.Attributes;
using Core.Container.Build;

namespace Core.Container.Lifetime
{
    /// <summary>
    /// Get returns one of these for every InstanceKind. IsShared treats every value except
    /// PerDependency and InChildScope as reusing an instance.
    /// </summary>
    internal enum LifetimeKind
    {
        /// <summary>A new instance for every dependency.</summary>
        PerDependency,

        /// <summary>One instance per top-level resolve (an IFactory/Lazy call starts a new one).</summary>
        PerResolve,

        /// <summary>One instance per lifetime scope.</summary>
        PerScope,

        /// <summary>One instance per parent of the resolving scope.</summary>
        PerParentScope,

        /// <summary>One instance per container.</summary>
        PerContainer,

        /// <summary>One instance per thread and container.</summary>
        PerThread,

        /// <summary>A new instance created in its own new child scope.</summary>
        InChildScope
    }

    /// <summary>
    /// Reads each <see cref="InstanceKind"/> name as a lifetime. With a contract (scope name) the
    /// shared lifetimes use the nearest enclosing scope of that name when there is one.
    /// </summary>
    internal static class Lifetimes
    {
        /// <summary>
        /// A flat switch in which each group of case labels returns one lifetime. The mapping
        /// follows these labels, not what the names seem to say.
        /// </summary>
        public static LifetimeKind Get(InstanceKind kind)
        {
            switch (kind)
            {
                // InstanceKind.Default is in this group, so a kind left unset shares one instance
                // per container. Names that mention threads, dependencies or sessions, such as
                // SingleThreadTransient, SingleInstancePerDependency or Session, land here as
                // well.
                case InstanceKind.Default:
                case InstanceKind.Singleton:
                case InstanceKind.Single:
                case InstanceKind.SingleInstance:
                case InstanceKind.SingleInstancePerApp:
                case InstanceKind.SingleInstancePerApplication:
                case InstanceKind.SingleInstancePerApplicationCreatedAtStartup:
                case InstanceKind.SingleInstancePerProcess:
                case InstanceKind.SingleInstancePerClass:
                case InstanceKind.SingleInstancePerContainer:
                case InstanceKind.SingleInstancePerContainerInstance:
                case InstanceKind.SingleInstancePerProvider:
                case InstanceKind.SingleForAll:
                case InstanceKind.SingleForProcess:
                case InstanceKind.SingleForBounded:
                case InstanceKind.SingleThread:
                case InstanceKind.SingleThreadTransient:
                case InstanceKind.SingleInstancePerDependency:
                case InstanceKind.PerApplication:
                case InstanceKind.PerAppInstance:
                case InstanceKind.PerApplicationSinglton:
                case InstanceKind.PerApplicationLifetimeScope:
                case InstanceKind.OnePerApplication:
                case InstanceKind.GlobalSingleInstance:
                case InstanceKind.Global:
                case InstanceKind.AlwaysSingle:
                case InstanceKind.ReusableSingle:
                case InstanceKind.SharedSingleton:
                case InstanceKind.DynamicSingleton:
                case InstanceKind.FactorySingleInstance:
                case InstanceKind.Process:
                case InstanceKind.SharedApplicationComponent:
                case InstanceKind.Shared:
                case InstanceKind.SharedInstance:
                case InstanceKind.SharedSingleThreaded:
                case InstanceKind.SharedInCompositionContainer:
                case InstanceKind.Shareable:
                case InstanceKind.PerContainer:
                case InstanceKind.InstancePerContainer:
                case InstanceKind.ContainerControlledLifetime:
                case InstanceKind.ManagedByContainerUsingReferenceCounting:
                case InstanceKind.Stateless:
                case InstanceKind.Session:
                case InstanceKind.NewSingleInstancePerExportType:
                case InstanceKind.OneInstancePerInterface:
                case InstanceKind.FixedThreadPool:
                case InstanceKind.Instance:
                case InstanceKind.UIThread:
                case InstanceKind.Full:
                case InstanceKind.Profile:
                case InstanceKind.Private:
                case InstanceKind.Auto:
                    return LifetimeKind.PerContainer;

                // Every label here gives one instance per lifetime scope, including the context,
                // owner, tag and navigation-stack names.
                case InstanceKind.Scope:
                case InstanceKind.Scoped:
                case InstanceKind.ScopedShared:
                case InstanceKind.ScopedShared_NoUpdate:
                case InstanceKind.PerScope:
                case InstanceKind.InstancePerScope:
                case InstanceKind.PerLifetimeScope:
                case InstanceKind.SingleInstancePerLifetimeScope:
                case InstanceKind.SingleInstancePerLifecycleScope:
                case InstanceKind.SingleInstancePerScope:
                case InstanceKind.SingleForScope:
                case InstanceKind.SharedForAllUsagesPerScope:
                case InstanceKind.ComponentScoped:
                case InstanceKind.LifetimeScopeDependency:
                case InstanceKind.DependencyLifetime:
                case InstanceKind.InstancePerContext:
                case InstanceKind.SingleInstancePerContext:
                case InstanceKind.ContextBound:
                case InstanceKind.Contextual:
                case InstanceKind.PerOwner:
                case InstanceKind.SingleInstancePerOwner:
                case InstanceKind.RestPerOwnerLifetime:
                case InstanceKind.PerTag:
                case InstanceKind.PerNavigationStack:
                case InstanceKind.OwnedByContainer:
                case InstanceKind.ResolvingAndLifetimeScoped:
                    return LifetimeKind.PerScope;

                // Only these three labels give an instance shared through the parent of the
                // resolving scope.
                case InstanceKind.SingleInstancePerParentScope:
                case InstanceKind.SharedPerParentFork:
                case InstanceKind.MultiplyInjectionForParentScope:
                    return LifetimeKind.PerParentScope;

                // Request, graph, owned and chain names all count here as one instance per
                // top-level resolve.
                case InstanceKind.PerResolve:
                case InstanceKind.SingleInstancePerOwned:
                case InstanceKind.PerResolveContext:
                case InstanceKind.PerResolveRoot:
                case InstanceKind.PerResolveWithSharedNested:
                case InstanceKind.SingleInstancePerResolve:
                case InstanceKind.InstancePerResolve:
                case InstanceKind.PerRequestContext:
                case InstanceKind.PerRequest:
                case InstanceKind.PerGraph:
                case InstanceKind.SingleInstancePerTheGraph:
                case InstanceKind.SharedWithinDependency:
                case InstanceKind.SharedWithinUsing:
                case InstanceKind.PerDependencyChain:
                case InstanceKind.DependencyPerChain:
                case InstanceKind.UniquePerChain:
                    return LifetimeKind.PerResolve;

                // PerThread is the only label that yields a per-thread lifetime.
                case InstanceKind.PerThread:
                    return LifetimeKind.PerThread;

                // These labels give a new instance in its own child scope, which IsShared counts
                // as not shared.
                case InstanceKind.InjectWithChildContainer:
                case InstanceKind.InstancePerChildScope:
                case InstanceKind.SeparateOwner:
                case InstanceKind.CreateScoped:
                case InstanceKind.AutoScope:
                case InstanceKind.ForScreen:
                    return LifetimeKind.InChildScope;

                // Any value not listed above falls here and gets a new instance per dependency; it
                // does not throw.
                default:
                    return LifetimeKind.PerDependency;
            }
        }

        /// <summary>
        /// True for PerResolve, PerScope, PerParentScope, PerContainer and PerThread, the lifetimes
        /// that hand one instance to more than one dependency.
        /// </summary>
        public static bool IsShared(LifetimeKind lifetime)
        {
            return lifetime != LifetimeKind.PerDependency && lifetime != LifetimeKind.InChildScope;
        }

        /// <summary>The ownership an export gets when it names none: shared instances are
        /// disposed by the container, new ones belong to whoever asked for them.</summary>
        public static Owned DefaultOwned(InstanceKind kind)
        {
            // Example: Scoped maps to PerScope, which is shared, so it gets Owned.No and
            // IsDisposedByContainer answers true. An unlisted kind maps to PerDependency, gets
            // Owned.Yes and answers false.
            return IsShared(Get(kind)) ? Owned.No : Owned.Yes;
        }
    }

    /// <summary>
    /// Reads each <see cref="Owned"/> name: true when the container disposes the instance with the
    /// scope that holds it, false when the consumer owns it.
    /// </summary>
    internal static class Ownership
    {
        /// <summary>
        /// The listed names, covering owner, consumer, external and transient wording, return
        /// false; the consumer then owns the instance.
        /// </summary>
        public static bool IsDisposedByContainer(Owned owned)
        {
            switch (owned)
            {
                case Owned.Yes:
                case Owned.Owned:
                case Owned.Owner:
                case Owned.ByOwner:
                case Owned.ByConsumer:
                case Owned.Self:
                case Owned.Dedicated:
                case Owned.External:
                case Owned.Externally:
                case Owned.ExternallyGuarded:
                case Owned.ExternallyDisposableByChildScope:
                case Owned.Instances:
                case Owned.InstancePerOwned:
                case Owned.Transient:
                case Owned.TransientOnly:
                    return false;
                // Every other value, Owned.No among them, returns true, so any name outside the
                // list above means the container disposes the instance.
                default:
                    return true;
            }
        }
    }
}
