/*
 * The two tabs of the memory traffic report: allocations and unbound view models.
 */
namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public enum MemoryTrafficReportTabs
    {
        Allocations,
        UnboundViewModels
    }
}
