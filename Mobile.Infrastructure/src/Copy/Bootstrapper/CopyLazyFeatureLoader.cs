/*
 * Pairs the Copy once-activated value source with the Copy bootstrapper. The shared lazy-loader
 * base class decides, from that value, when to start the feature.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
    [Export(InstanceKind.Singleton, typeof(ICopyFeatureLazyLoader))]
    public class CopyLazyFeatureLoader : LazyFeatureLoaderBase, ICopyFeatureLazyLoader
    {
        /// <summary>
        /// Both arguments are the Copy-specific interfaces, so the container injects the singletons
        /// exported in this folder.
        /// </summary>
        public CopyLazyFeatureLoader(ICopyAppOnceActivatedValueSource appOnceActivatedValueSource, ICopyFeatureBootstrapper featureBootstrapper)
            : base(appOnceActivatedValueSource, featureBootstrapper)
        { }
    }
}
