/*
 * Starts the Copy feature by pulling three services out of the container. It is exported as a
 * feature bootstrapper, so it can be handed to a lazy loader that decides when Start runs.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Infrastructure.Analytic.Monitors.Copy;
using Mobile.Infrastructure.Container;
using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
    [Export(InstanceKind.Singleton, typeof(ICopyFeatureBootstrapper))]
    public class CopyFeatureBootstrapper : ICopyFeatureBootstrapper, IFeatureBootstrapper
    {
        private readonly IComponentContext _container;

        public CopyFeatureBootstrapper(IComponentContext container)
        {
            _container = container;
        }

        /// <summary>
        /// Each resolved instance is discarded, so the only effect is that the container builds
        /// these services. A second call resolves them again but does not rebuild any that are
        /// registered as singletons.
        /// </summary>
        public void Start()
        {
            _container.Resolve<ICopyingManagementEventSource>();
            _container.Resolve<ICopyingManagementMonitor>();
            _container.Resolve<ICopyAccountsBalanceUpdatingService>();
        }
    }
}
