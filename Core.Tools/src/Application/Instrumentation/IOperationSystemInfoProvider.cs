/*
 * Supplies a single text description of the operating system.
 */
namespace Core.Tools.Application.Instrumentation
{
    public interface IOperationSystemInfoProvider
    {
        string OperationSystemInfo { get; }
    }
}
