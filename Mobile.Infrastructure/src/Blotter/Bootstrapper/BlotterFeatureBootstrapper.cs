/*
 * Starts the Blotter feature by resolving its error daemon and its filter auto-update daemon from
 * the container. The resolved instances are discarded, so only the resolution itself matters here.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Filter.Update;
using Mobile.Infrastructure.Features;
using Mobile.ViewModels.Apps.Blotter;




namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    [Export(typeof(IBlotterFeatureBootstrapper))]
    public class BlotterFeatureBootstrapper : IBlotterFeatureBootstrapper
    {
        private readonly IComponentContext _componentContext;

        public BlotterFeatureBootstrapper(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public void Start()
        {
            _componentContext.Resolve<IBlotterErrorDaemon>();
            // Both resolutions are made for their effect, and neither result is stored.
            _componentContext.Resolve<IBlotterFilterAutoUpdateDaemon>();
        }
    }
}
