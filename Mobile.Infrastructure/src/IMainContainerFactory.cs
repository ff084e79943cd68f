/*
 * Declares a void method that takes a container builder and an IndependentSingletonsCollection, so
 * its effect can only be on those arguments.
 */
using Core.Container.Build;
using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;

namespace Mobile.Infrastructure
{
    public interface IMainContainerFactory
    {
        void Create(
            IContainerBuilder builder,
            IndependentSingletonsCollection independentSingletonsCollection);
    }
}
