/*
 * Supplies the services and consumers the container tests resolve, plus a compile-time registry
 * and a helper that builds registrations by hand. Dep and Service record their disposal, so tests
 * can see who disposed what and in which order. Pair, Greedy, Lazily, Many and the cycle types
 * each give one container feature a constructor shape to work on, and the Export-attributed
 * classes feed the reflection test. ContainerTestHelper.Registrations ties several service types
 * to one keyed source, which is how a single lifetime rule covers both IDep and Dep.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration.ServiceSource;
using Core.Container.Storage;

namespace Mobile.Tests.Container
{
    public interface IDep { }

    public interface IService { IDep Dep { get; } }

    public class Dep : IDep, IDisposable
    {
        /// <summary>
        /// Static and shared by every container and test, so a Number depends on how many Deps were
        /// built before it. Interlocked keeps it unique when threads create Deps at once.
        /// </summary>
        private static int _created;

        public Dep() { Number = Interlocked.Increment(ref _created); }

        public int Number { get; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Null unless a test sets it; when set, Dispose and Service.Dispose append their names to
        /// it.
        /// </summary>
        public List<string> DisposeLog { get; set; }

        public void Dispose()
        {
            IsDisposed = true;
            DisposeLog?.Add(nameof(Dep));
        }
    }

    public class Service : IService, IDisposable
    {
        public Service(IDep dep) { Dep = dep; }

        public IDep Dep { get; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Logs through its Dep's DisposeLog, and only when that Dep is a Dep with a log, so one
        /// list shows the order both were disposed in.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;
            (Dep as Dep)?.DisposeLog?.Add(nameof(Service));
        }
    }

    /// <summary>Takes the same dependency twice, to see whether one graph shares it.</summary>
    public class Pair
    {
        /// <summary>
        /// First and Second.Dep are two routes to IDep within one graph, so comparing them shows
        /// whether a lifetime shares across dependencies.
        /// </summary>
        public Pair(IDep first, IService second) { First = first; Second = second; }

        public IDep First { get; }

        public IService Second { get; }
    }

    public class Greedy
    {
        /// <summary>
        /// Each constructor records which one ran. With only IDep registered, the tests expect the
        /// single-IDep one, because the larger ones need an IService or a string, optional count
        /// notwithstanding.
        /// </summary>
        public Greedy() { Constructor = "none"; }

        public Greedy(IDep dep) { Constructor = "dep"; }

        public Greedy(IDep dep, IService unregistered) { Constructor = "both"; }

        public Greedy(IDep dep, string name, int count = 3) { Constructor = name + count; }

        public string Constructor { get; }
    }

    public class WithArguments
    {
        public WithArguments(string name, IDep dep, int number) { Name = name; Dep = dep; Number = number; }

        public string Name { get; }

        public IDep Dep { get; }

        public int Number { get; }
    }

    /// <summary>
    /// Each needs the other, so neither can be built.
    /// </summary>
    public class Cycle1 { public Cycle1(Cycle2 other) { } }

    public class Cycle2 { public Cycle2(Cycle1 other) { } }

    public interface IGeneric<T> { }

    public class Generic<T> : IGeneric<T> { }

    public class Lazily
    {
        /// <summary>
        /// Every parameter asks the container for a deferred form: a lazy, a parameterless factory,
        /// and two argument-taking builders of WithArguments.
        /// </summary>
        public Lazily(Lazy<IDep> dep, IFactory<IDep> factory, IFactory<string, IDep, int, WithArguments> withArguments, Func<string, IDep, int, WithArguments> func)
        {
            Dep = dep;
            Factory = factory;
            WithArgumentsFactory = withArguments;
            Func = func;
        }

        public Lazy<IDep> Dep { get; }

        public IFactory<IDep> Factory { get; }

        public IFactory<string, IDep, int, WithArguments> WithArgumentsFactory { get; }

        public Func<string, IDep, int, WithArguments> Func { get; }
    }

    public class Many
    {
        public Many(IEnumerable<IDep> deps) { Deps = deps; }

        public IEnumerable<IDep> Deps { get; }
    }

    public interface IExportedSingleton { }

    public interface IExportedTransient { }

    public interface IExportedByType { }

    public interface IChartPart { }

    [Export(InstanceKind.Singleton, typeof(IExportedSingleton))]
    public class ExportedSingleton : IExportedSingleton { }

    /// <summary>
    /// Registered with IsSingleton false as IExportedTransient, so each resolve builds a new one.
    /// </summary>
    [Export(IsSingleton = false, KnownType = typeof(IExportedTransient))]
    public class ExportedTransient : IExportedTransient, IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose() { IsDisposed = true; }
    }

    [Export]
    [ExportType(typeof(IExportedByType))]
    [InstancePerContainer]
    public class ExportedByType : IExportedByType { }

    /// <summary>
    /// Single for each scope named Scopes.Chart, exposed as IChartPart.
    /// </summary>
    [Export(InstanceKind.SingleForScope, Scopes.Chart, typeof(IChartPart))]
    public class ChartPart : IChartPart { }

    /// <summary>What the generated CompileTimeRegistrations produce for one lookup.</summary>
    public class TestCompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
    {
        public SingleThreadComponentRegistration[] GetRegistrations(Type serviceType)
        {
            // Matches by full name rather than by Type identity. It answers both IDep and Dep with
            // the same pair of registrations, so both share one singleton.
            if (serviceType.FullName == typeof(IDep).FullName || serviceType.FullName == typeof(Dep).FullName)
            {
                return ContainerTestHelper.Registrations(typeof(Dep), InstanceKind.Singleton, Owned.No, typeof(IDep), typeof(Dep));
            }

            // An empty array means no compile-time registration for any other type.
            return new SingleThreadComponentRegistration[0];
        }
    }

    internal static class ContainerTestHelper
    {
        public static SingleThreadComponentRegistration[] Registrations(Type implementationType, InstanceKind kind, Owned owned, params Type[] serviceTypes)
        {
            // One source serves all the service types. The instance key belongs to the source, so
            // every service type it is added to resolves the same instance under the kind's rules.
            var source = new KeyedInstanceServiceSource(
                InstanceKey.CreateRuntimeKey(kind, owned, implementationType, null),
                new ReflectionDependencyFactory(implementationType));
            var registrations = new SingleThreadComponentRegistration[serviceTypes.Length];
            for (var i = 0; i < serviceTypes.Length; i++)
            {
                // One registration per service type, each holding the same source.
                registrations[i] = new SingleThreadComponentRegistration(serviceTypes[i]);
                registrations[i].Add(source);
            }

            return registrations;
        }

        /// <summary>Dep and Service (on IDep, IService) with the given lifetime, Pair per dependency.</summary>
        public static IContainer Build(InstanceKind kind, Owned owned = Owned.No, Action<ContainerBuilder> more = null)
        {
            var builder = new ContainerBuilder();
            foreach (var registration in Registrations(typeof(Dep), kind, owned, typeof(IDep), typeof(Dep)))
            {
                builder.Register(registration);
            }

            // Service and Pair are always per dependency, so only Dep's lifetime varies between
            // tests.
            builder.RegisterInstancePerDependency<Service, IService>();
            builder.RegisterInstancePerDependency<Pair>();
            // Runs last, so registrations added here replace the helper's ones for the same
            // service.
            more?.Invoke(builder);
            return builder.Build();
        }
    }
}
