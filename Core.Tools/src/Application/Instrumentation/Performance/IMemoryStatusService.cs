/*
 * Reports memory figures in megabytes: total used, managed used, and the device total.
 */
namespace Core.Tools.Application.Instrumentation.Performance
{
    public interface IMemoryStatusService
    {
        long GetTotalUsedMemoryInMegabytes();
        long GetManagedUsedMemoryInMegabytes();
        long GetTotalDeviceMemoryInMegabytes();
    }
}
