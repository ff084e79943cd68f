/*
 * Command type for the memory report. It adds no members.
 */
using Core.Binding.Core;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMemoryReportCommand : IMobileCommand
    {
    }
}
