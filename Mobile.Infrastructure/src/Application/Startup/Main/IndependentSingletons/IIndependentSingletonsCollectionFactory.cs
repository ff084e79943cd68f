/*
 * Declares creating an IndependentSingletonsCollection with no arguments.
 */
namespace Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons
{
    public interface IIndependentSingletonsCollectionFactory
    {
        IndependentSingletonsCollection Create();
    }
}
