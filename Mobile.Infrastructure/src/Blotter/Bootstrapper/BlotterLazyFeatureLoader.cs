/*
 * Lazy loader for the Blotter feature: it hands the Blotter once-activated value source and the
 * Blotter bootstrapper to the shared base class.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Features;



namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    [Export(typeof(IBlotterLazyFeatureLoader))]
    public class BlotterLazyFeatureLoader : LazyFeatureLoaderBase, IBlotterLazyFeatureLoader
        {
            public BlotterLazyFeatureLoader(IBlotterAppOnceActivatedValueSource appOnceActivatedValueSource, IBlotterFeatureBootstrapper featureBootstrapper)
                : base(appOnceActivatedValueSource, featureBootstrapper)
            {}
        }
}
