/*
 * The tabs of the startup performance tool, from the full log to bootstrap events.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public enum StartupPerformanceTabs
    {
        FullLog,
        CriticalEvents,
        ContainerEvents,
        Hotspots,
        UIEvents,
        BootstrapEvents
    }
}
