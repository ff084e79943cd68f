/*
 * Marks a feature bootstrapper; it adds nothing to IFeatureBootstrapper.
 */
using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
    public interface ICopyFeatureBootstrapper : IFeatureBootstrapper
    {
    }
}
