/*
 * Feature bootstrapper contract that adds no members of its own.
 */
using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    public interface IBlotterFeatureBootstrapper : IFeatureBootstrapper
    {
    }
}
