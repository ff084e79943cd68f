/*
 * Checks how the container picks constructors, fails, builds factories and lazies, and orders and
 * shares registrations. It also covers closing generics, falling back to another container, and
 * reading registrations from attributes and from a compile-time registry. Each test builds its own
 * container from the types in ContainerTestTypes and compares the references it resolves. The
 * private classes at the end supply a module and a dynamic registration source for the fallback
 * tests.
 */
using System;
using System.Linq;
using Core.Container;
using Core.Container.AttributeRegistrations;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Exceptions;
using Core.Container.Modules;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Xunit;

namespace Mobile.Tests.Container
{
    public class ContainerResolutionTests
    {
        [Fact]
        public void ConstructorInjection_TakesTheGreediestConstructorItCanSatisfy()
        {
            var builder = new ContainerBuilder();
            builder.RegisterSingleInstance<Dep, IDep>();
            builder.RegisterInstancePerDependency<Greedy>();
            using var container = builder.Build();

            // Greedy's two-argument constructors need an unregistered IService or string. So the
            // constructor taking only IDep wins, even over the parameterless one.
            Assert.Equal("dep", container.Resolve<Greedy>().Constructor);
        }

        [Fact]
        public void Resolve_Fails_ForMissingRegistrationsAndCycles()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstancePerDependency<Service, IService>();
            builder.RegisterInstancePerDependency<Cycle1>();
            builder.RegisterInstancePerDependency<Cycle2>();
            using var container = builder.Build();

            // IService fails because nothing provides IDep; Cycle1 fails because Cycle1 and Cycle2
            // each need the other.
            Assert.Throws<DependencyResolutionException>(() => container.Resolve<IService>());
            Assert.Throws<DependencyResolutionException>(() => container.Resolve<Cycle1>());
        }

        [Fact]
        public void Factories_PassTheirArgumentsAndCreateOnDemand()
        {
            using var container = ContainerTestHelper.Build(InstanceKind.Transient, more: builder =>
            {
                builder.RegisterInstancePerDependency<WithArguments>();
                builder.RegisterInstancePerDependency<Lazily>();
            });
            var lazily = container.Resolve<Lazily>();
            var own = new Dep();

            // Factory arguments fill the constructor by parameter type, so the given Dep is used
            // instead of a registered one, alongside "name" and 7.
            var created = lazily.WithArgumentsFactory.Create("name", own, 7);
            var viaFunc = lazily.Func("other", own, 8);

            Assert.Equal(("name", 7), (created.Name, created.Number));
            Assert.Same(own, created.Dep);
            Assert.Equal(("other", 8), (viaFunc.Name, viaFunc.Number));
            // IFactory<IDep> builds a new transient Dep on every Create.
            Assert.NotSame(lazily.Factory.Create(), lazily.Factory.Create());
            // Resolving Lazily does not create its Dep; the first Value creates it, and later
            // reads return the same one.
            Assert.False(lazily.Dep.IsValueCreated);
            Assert.Same(lazily.Dep.Value, lazily.Dep.Value);
        }

        [Fact]
        public void Lazy_ResolvesInTheScopeOfItsConsumer()
        {
            using var container = ContainerTestHelper.Build(InstanceKind.PerLifetimeScope, more: builder =>
            {
                builder.RegisterInstancePerDependency<WithArguments>();
                builder.RegisterInstancePerDependency<Lazily>();
            });
            using var scope = container.BeginLifetimeScope();

            // The lazy resolves in the scope Lazily came from, so it yields that scope's per-scope
            // Dep rather than the root's.
            Assert.Same(scope.Resolve<IDep>(), scope.Resolve<Lazily>().Dep.Value);
            Assert.NotSame(container.Resolve<IDep>(), scope.Resolve<Lazily>().Dep.Value);
        }

        [Fact]
        public void Registrations_LastWinsAndEnumerableGetsAllInOrder()
        {
            var builder = new ContainerBuilder();
            builder.RegisterSingleInstance<Dep, IDep>();
            // This is a second IDep registration. A plain resolve returns this later one, while
            // IEnumerable returns both in registration order.
            builder.RegisterInstance(new Dep()).As<IDep>();
            builder.RegisterInstancePerDependency<Many>();
            using var container = builder.Build();

            var all = container.Resolve<Many>().Deps.ToArray();

            Assert.Equal(2, all.Length);
            Assert.Same(all[1], container.Resolve<IDep>());
            // The first registration is a single instance, so every Many sees the same first Dep.
            Assert.Same(all[0], container.Resolve<Many>().Deps.First());
        }

        [Fact]
        public void OneRegistration_ServesAllItsServiceTypesWithOneInstance()
        {
            var instance = new Dep();
            var builder = new ContainerBuilder();
            // One single-instance registration exposed as IService, IDisposable and Service gives
            // the same object for all three.
            builder.RegisterSingleInstance<Service, IService, IDisposable>().AsSelf();
            builder.RegisterInstance(instance).As<IDep>().AsSelf();
            using var container = builder.Build();

            Assert.Same(container.Resolve<IService>(), container.Resolve<Service>());
            Assert.Same(container.Resolve<IService>(), container.Resolve<IDisposable>());
            Assert.Same(instance, container.Resolve<Dep>());
            Assert.Same(instance, container.Resolve<IService>().Dep);

            container.Dispose();
            // An instance handed to RegisterInstance is not disposed with the container.
            Assert.False(instance.IsDisposed);
        }

        [Fact]
        public void Generics_CloseOverTheRequestedTypeArguments()
        {
            var builder = new ContainerBuilder();
            // The open generic closes per requested type argument, so IGeneric<int> is one
            // singleton and IGeneric<string> another. The AsSelf registration is per dependency
            // and builds a new Generic<int> each time.
            builder.RegisterSingleInstanceGeneric(typeof(Generic<>)).As(typeof(IGeneric<>));
            builder.RegisterInstancePerDependencyGeneric(typeof(Generic<>)).AsSelf();
            using var container = builder.Build();

            Assert.IsType<Generic<int>>(container.Resolve<IGeneric<int>>());
            Assert.Same(container.Resolve<IGeneric<int>>(), container.Resolve<IGeneric<int>>());
            Assert.NotSame(container.Resolve<IGeneric<int>>(), container.Resolve<IGeneric<string>>());
            Assert.NotSame(container.Resolve<Generic<int>>(), container.Resolve<Generic<int>>());
        }

        [Fact]
        public void FallbackContext_ServesWhatTheContainerLacks_ButNotItsOwnOnlyRegistrations()
        {
            var rootBuilder = new ContainerBuilder();
            rootBuilder.RegisterSingleInstance<Dep, IDep>();
            // DepSource serves the concrete Dep only inside root; containers that fall back to
            // root do not see it.
            rootBuilder.ForOwnContainerOnly(b => b.RegisterSource(new DepSource()));
            using var root = rootBuilder.Build();

            var mainBuilder = new ContainerBuilder();
            mainBuilder.RegisterModule(new ServiceModule());
            mainBuilder.RegisterFallbackContext(root);
            using var main = mainBuilder.Build();

            // main has no IDep of its own, so its Service gets root's singleton; IContainer still
            // resolves to main itself.
            Assert.Same(root.Resolve<IDep>(), main.Resolve<IService>().Dep);
            Assert.Same(main, main.Resolve<IContainer>());
            Assert.NotNull(root.Resolve<Dep>());
            // Root registers Dep only as IDep, and its own-only source does not reach main, so the
            // concrete type fails there.
            Assert.Throws<DependencyResolutionException>(() => main.Resolve<Dep>());
        }

        [Fact]
        public void FallbackContext_LendsTheDependenciesOnlyTheContainerFallingBackToItHolds()
        {
            var rootBuilder = new ContainerBuilder();
            rootBuilder.RegisterSingleInstance<Service, IService>();
            using var root = rootBuilder.Build();
            // Nothing in root provides IDep yet, so Service cannot be built.
            Assert.Throws<DependencyResolutionException>(() => root.Resolve<IService>());

            var mainBuilder = new ContainerBuilder();
            mainBuilder.RegisterSingleInstance<Dep, IDep>();
            mainBuilder.RegisterFallbackContext(root);
            using var main = mainBuilder.Build();

            // Once main falls back to root, root builds its Service with main's IDep; the earlier
            // failure was not kept.
            Assert.Same(main.Resolve<IDep>(), root.Resolve<IService>().Dep);
            // Types that neither container registers still fail.
            Assert.Throws<DependencyResolutionException>(() => root.Resolve<IGeneric<int>>());
        }

        [Fact]
        public void ExportAttributes_RegisterByReflection()
        {
            var builder = new ContainerBuilder();
            // Reads the Export attributes on the types in the test assembly.
            ReflectionRegistrations.Register(builder, typeof(ExportedSingleton).Assembly);
            using var container = builder.Build();
            var scope = container.BeginLifetimeScope();

            var transient = scope.Resolve<IExportedTransient>();
            // The singleton and per-container exports give one object for both container and
            // scope, while the transient gives a new one per resolve.
            Assert.Same(container.Resolve<IExportedSingleton>(), scope.Resolve<IExportedSingleton>());
            Assert.NotSame(transient, scope.Resolve<IExportedTransient>());
            Assert.Same(container.Resolve<IExportedByType>(), scope.Resolve<IExportedByType>());
            // ExportedSingleton is exported only as IExportedSingleton, so the concrete type is
            // not registered.
            Assert.Throws<DependencyResolutionException>(() => container.Resolve<ExportedSingleton>());

            scope.Dispose();
            // The scope does not dispose the transient export it built.
            Assert.False(((ExportedTransient)transient).IsDisposed);
        }

        [Fact]
        public void CompileTimeRegistrations_ShareOneInstancePerImplementation_AndYieldToExplicitOnes()
        {
            // The compile-time registry answers both IDep and Dep with one shared singleton
            // registration.
            var builder = new ContainerBuilder { CompileTimeRegistrations = new TestCompileTimeRegistrations() };
            builder.RegisterInstancePerDependency<Service, IService>();
            using var container = builder.Build();

            Assert.Same(container.Resolve<IDep>(), container.Resolve<Dep>());
            // Service, registered explicitly, receives the same compile-time Dep.
            Assert.Same(container.Resolve<IDep>(), container.Resolve<IService>().Dep);

            var own = new Dep();
            var overriding = new ContainerBuilder { CompileTimeRegistrations = new TestCompileTimeRegistrations() };
            // An explicit IDep registration takes precedence over the compile-time one.
            overriding.RegisterInstance(own).As<IDep>();
            using var overridden = overriding.Build();
            Assert.Same(own, overridden.Resolve<IDep>());
        }

        /// <summary>
        /// Registers Service per dependency when passed to RegisterModule.
        /// </summary>
        private class ServiceModule : IAssemblyModule
        {
            public void RegisterServices(IContainerBuilder builder)
            {
                builder.RegisterInstancePerDependency<Service, IService>();
            }
        }

        private class DepSource : IDynamicRegistrationSource
        {
            /// <summary>
            /// Answers only the exact type Dep; every other type reports no source.
            /// </summary>
            public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, out IServiceSource serviceSource)
            {
                serviceSource = serviceType == typeof(Dep) ? new NewDepSource() : null;
                return serviceSource != null;
            }
        }

        private class NewDepSource : IServiceSource
        {
            /// <summary>
            /// Builds a new Dep on every call and does not use the resolution context.
            /// </summary>
            public object Resolve(Core.Container.Registration.ResolutionContext.IResolutionContext resolutionContextForDependencies)
            {
                return new Dep();
            }
        }
    }
}
