/*
 * Passes the root container to the shared main bootstrapper and adds nothing of its own.
 */
using Core.Container;
using Mobile.Infrastructure.Application.Startup.Main;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public class DroidMainBootstrapper : MainBootstrapper
    {
        public DroidMainBootstrapper(ILifetimeScope rootContainer) : base(rootContainer)
        {
        }
    }
}
