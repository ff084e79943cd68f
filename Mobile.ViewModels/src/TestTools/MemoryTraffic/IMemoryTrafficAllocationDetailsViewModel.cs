/*
 * Marker contract for allocation details that adds nothing to the allocation view model.
 */
namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationDetailsViewModel : IMemoryTrafficAllocationViewModel
    {
    }
}
