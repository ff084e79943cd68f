/*
 * Pins down how the container shares and disposes instances for each InstanceKind. Most tests
 * build through ContainerTestHelper.Build, which registers Dep under the chosen kind and Service
 * and Pair per dependency. They then compare references resolved from the container, its lifetime
 * scopes, one resolve graph, factories and threads. The theories group kinds that must behave
 * alike, so a new alias belongs in the group whose sharing it matches. Later tests check which
 * scope disposes what, in what order, and which creation events fire.
 */
using System.Collections.Generic;
using System.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Xunit;

namespace Mobile.Tests.Container
{
    public class ContainerLifetimeTests
    {
        /// <summary>
        /// Every kind here gives one Dep for the container. That Dep is the same whether reached
        /// directly, through Service inside the same Pair, from a child scope, or as the concrete
        /// type.
        /// </summary>
        [Theory]
        [InlineData(InstanceKind.Default)]
        [InlineData(InstanceKind.Singleton)]
        [InlineData(InstanceKind.SingleInstance)]
        [InlineData(InstanceKind.PerContainer)]
        [InlineData(InstanceKind.SharedSingleThreaded)]
        public void OnePerContainer_IsSharedByTheWholeGraphAndAllScopes(InstanceKind kind)
        {
            using var container = ContainerTestHelper.Build(kind);
            var pair = container.Resolve<Pair>();
            using var child = container.BeginLifetimeScope();

            Assert.Same(pair.First, pair.Second.Dep);
            Assert.Same(pair.First, container.Resolve<IDep>());
            Assert.Same(pair.First, child.Resolve<IDep>());
            // Dep and IDep are registered from one shared source, so both service types give the
            // same instance.
            Assert.Same(pair.First, container.Resolve<Dep>());
        }

        /// <summary>
        /// These kinds build a new Dep for every dependency, even for the two inside one Pair.
        /// </summary>
        [Theory]
        [InlineData(InstanceKind.Transient)]
        [InlineData(InstanceKind.PerDependency)]
        [InlineData(InstanceKind.InstancePerDependency)]
        [InlineData(InstanceKind.CreateNew)]
        [InlineData(InstanceKind.NotAnInstance)]
        public void PerDependency_GivesEveryDependencyItsOwnInstance(InstanceKind kind)
        {
            using var container = ContainerTestHelper.Build(kind);
            var pair = container.Resolve<Pair>();

            Assert.NotSame(pair.First, pair.Second.Dep);
            Assert.NotSame(container.Resolve<IDep>(), container.Resolve<IDep>());
        }

        /// <summary>
        /// Shared inside one scope only; a nested scope, a sibling scope and the root each get
        /// their own.
        /// </summary>
        [Theory]
        [InlineData(InstanceKind.PerLifetimeScope)]
        [InlineData(InstanceKind.Scoped)]
        [InlineData(InstanceKind.SingleInstancePerScope)]
        public void PerScope_IsSharedWithinAScopeOnly(InstanceKind kind)
        {
            using var container = ContainerTestHelper.Build(kind);
            using var first = container.BeginLifetimeScope();
            using var second = container.BeginLifetimeScope();
            using var nested = first.BeginLifetimeScope();

            Assert.Same(first.Resolve<IDep>(), first.Resolve<Pair>().Second.Dep);
            Assert.NotSame(first.Resolve<IDep>(), second.Resolve<IDep>());
            Assert.NotSame(first.Resolve<IDep>(), nested.Resolve<IDep>());
            Assert.NotSame(first.Resolve<IDep>(), container.Resolve<IDep>());
        }

        /// <summary>
        /// One Dep per call to Resolve: both dependencies of a Pair share it, and the next Pair
        /// gets a new one.
        /// </summary>
        [Theory]
        [InlineData(InstanceKind.PerResolve)]
        [InlineData(InstanceKind.PerGraph)]
        [InlineData(InstanceKind.PerResolveContext)]
        public void PerResolve_IsSharedWithinOneResolveOnly(InstanceKind kind)
        {
            using var container = ContainerTestHelper.Build(kind);
            var first = container.Resolve<Pair>();
            var second = container.Resolve<Pair>();

            Assert.Same(first.First, first.Second.Dep);
            Assert.NotSame(first.First, second.First);
        }

        /// <summary>
        /// A single-instance service created through a factory with an argument is built anew on
        /// each call. The IDep given to Create goes to Service's constructor in place of a cached
        /// instance.
        /// </summary>
        [Fact]
        public void SharedKinds_CreateAnInstanceForEachFactoryCallWithArguments()
        {
            var builder = new ContainerBuilder();
            builder.RegisterSingleInstance<Service, IService>();
            using var container = builder.Build();
            var factory = container.Resolve<IFactory<IDep, IService>>();
            IDep first = new Dep(), second = new Dep();

            Assert.Same(first, factory.Create(first).Dep);
            Assert.Same(second, factory.Create(second).Dep);
        }

        /// <summary>
        /// One instance per parent scope: two child scopes of the same parent share it, and a child
        /// of another parent gets its own.
        /// </summary>
        [Fact]
        public void PerParentScope_IsSharedBySiblingScopes()
        {
            using var container = ContainerTestHelper.Build(InstanceKind.SingleInstancePerParentScope);
            using var parent = container.BeginLifetimeScope();
            using var otherParent = container.BeginLifetimeScope();

            var instance = parent.BeginLifetimeScope().Resolve<IDep>();

            Assert.Same(instance, parent.BeginLifetimeScope().Resolve<IDep>());
            Assert.NotSame(instance, otherParent.BeginLifetimeScope().Resolve<IDep>());
        }

        [Fact]
        public void InChildScope_CreatesEachInstanceWithItsOwnScopedDependencies()
        {
            // This Pair registration comes after the helper's one and overrides it, so each Pair
            // is built in a child scope of its own. Because Dep is per lifetime scope, each Pair
            // gets one Dep shared by its two dependencies and different from the root's.
            using var container = ContainerTestHelper.Build(InstanceKind.PerLifetimeScope, more: builder =>
            {
                foreach (var registration in ContainerTestHelper.Registrations(typeof(Pair), InstanceKind.InjectWithChildContainer, Owned.No, typeof(Pair)))
                {
                    builder.Register(registration);
                }
            });

            var first = container.Resolve<Pair>();
            var second = container.Resolve<Pair>();

            Assert.Same(first.First, first.Second.Dep);
            Assert.NotSame(first.First, second.First);
            Assert.NotSame(container.Resolve<IDep>(), first.First);

            // Disposing the container also disposes the Dep made in the child scope that built the
            // first Pair.
            container.Dispose();
            Assert.True(((Dep)first.First).IsDisposed);
        }

        [Fact]
        public void PerThread_IsSharedWithinAThreadOnly()
        {
            using var container = ContainerTestHelper.Build(InstanceKind.PerThread);
            IDep there = null;
            // The lambda resolves on the new thread; Join ensures there is assigned before the
            // asserts read it.
            var thread = new Thread(() => there = container.Resolve<IDep>());
            var here = container.Resolve<IDep>();
            thread.Start();
            thread.Join();

            Assert.Same(here, container.Resolve<IDep>());
            Assert.NotSame(here, there);
        }

        [Fact]
        public void ContractScope_SharesOneInstancePerScopeOfThatName()
        {
            var builder = new ContainerBuilder();
            Core.Container.AttributeRegistrations.ReflectionRegistrations.Register(builder, typeof(ChartPart).Assembly);
            using var container = builder.Build();
            // Two scopes carrying the Chart name; ChartPart is exported as single for each scope
            // of that name.
            using var chart = container.BeginLifetimeScope(Scopes.Chart);
            using var otherChart = container.BeginLifetimeScope(Scopes.Chart);

            // Resolved in an unnamed child of chart, the part still belongs to chart. So chart
            // itself returns the same instance, and the other Chart scope returns a different one.
            var part = chart.BeginLifetimeScope().Resolve<IChartPart>();

            Assert.Same(part, chart.Resolve<IChartPart>());
            Assert.NotSame(part, otherChart.Resolve<IChartPart>());
        }

        [Fact]
        public void Disposal_FollowsOwnershipAndScope()
        {
            // Dep, registered with Owned.No, is disposed by the scope. Service, registered per
            // dependency by the helper, is left to whoever resolved it.
            using var container = ContainerTestHelper.Build(InstanceKind.Transient, Owned.No);
            var scope = container.BeginLifetimeScope();
            var containerOwned = (Dep)scope.Resolve<IDep>();
            var consumerOwned = (Service)scope.Resolve<IService>();

            scope.Dispose();

            Assert.True(containerOwned.IsDisposed);
            Assert.False(consumerOwned.IsDisposed);
            // A disposed scope refuses any further resolve.
            Assert.Throws<System.ObjectDisposedException>(() => scope.Resolve<IDep>());
        }

        [Fact]
        public void Disposal_OfSharedInstances_WaitsForTheScopeThatHoldsThem()
        {
            // A singleton resolved through a scope belongs to the container, so disposing only the
            // scope leaves it alive.
            using var singletons = ContainerTestHelper.Build(InstanceKind.Singleton);
            var scope = singletons.BeginLifetimeScope();
            var singleton = (Dep)scope.Resolve<IDep>();
            scope.Dispose();
            Assert.False(singleton.IsDisposed);
            singletons.Dispose();
            Assert.True(singleton.IsDisposed);

            using var scoped = ContainerTestHelper.Build(InstanceKind.PerLifetimeScope);
            var parent = scoped.BeginLifetimeScope();
            // The child scope is never disposed on its own; disposing its parent disposes it and
            // its Dep.
            var inChild = (Dep)parent.BeginLifetimeScope().Resolve<IDep>();
            parent.Dispose();
            Assert.True(inChild.IsDisposed);
        }

        [Fact]
        public void Disposal_ConsumerOwnedSharedInstance_IsLeftToItsOwner()
        {
            // Not in a using block because it is disposed explicitly below; ExternallyGuarded
            // keeps the instance out of the container's disposal.
            var container = ContainerTestHelper.Build(InstanceKind.SingleInstancePerParentScope, Owned.ExternallyGuarded);
            var instance = (Dep)container.Resolve<IDep>();
            container.Dispose();

            Assert.False(instance.IsDisposed);
        }

        [Fact]
        public void Disposal_RunsInReverseCreationOrder()
        {
            var log = new List<string>();
            // Service, registered per lifetime scope after the helper's per-dependency
            // registration, replaces it, so the container holds and disposes Service as well.
            using var container = ContainerTestHelper.Build(InstanceKind.Transient, Owned.Internally, builder =>
                builder.RegisterInstancePerLifetimeScope<Service, IService>());
            // Service.Dispose writes into its Dep's log too, so one list records both disposals in
            // order.
            var service = (Service)container.Resolve<IService>();
            ((Dep)service.Dep).DisposeLog = log;

            container.Dispose();

            Assert.True(service.IsDisposed);
            // Dep is created first, as Service's constructor argument, so reverse creation order
            // disposes Service before Dep.
            Assert.Equal(new[] { nameof(Service), nameof(Dep) }, log);
        }

        [Fact]
        public void Events_ReportEachCreationWithItsScopeAndKind()
        {
            using var container = ContainerTestHelper.Build(InstanceKind.PerLifetimeScope);
            var created = new List<string>();
            // Each creation raises WillCreateInstance with the type, scope kind and instance kind,
            // then DidCreateInstance with the type.
            container.WillCreateInstance += args => created.Add($"{args.Type.Name} {args.LifetimeScopeKind} {args.InstanceKind}");
            container.DidCreateInstance += type => created.Add("did " + type.Name);

            container.BeginLifetimeScope().Resolve<IDep>();
            container.Resolve<IDep>();

            // The child scope reports Inner and the container Root. The root creates its own Dep
            // because per-scope instances are not shared with it.
            Assert.Equal(new[] { "Dep Inner PerLifetimeScope", "did Dep", "Dep Root PerLifetimeScope", "did Dep" }, created);
        }
    }
}
