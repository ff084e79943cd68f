using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// Records the managed memory after a full collection as the mark the memory report compares to.
    /// </summary>
    [Export(InstanceKind.Shared, typeof(IMarkMemoryCommand))]
    public class MarkMemoryCommand : MobileCommandBase, IMarkMemoryCommand
    {
        private readonly IToastService _toastService;

        public MarkMemoryCommand(IToastService toastService) : base(true, false)
        {
            _toastService = toastService;
        }

        protected override void ExecuteForMainThread()
        {
            MemoryMarkService.MarkedBytes = System.GC.GetTotalMemory(true);
            _toastService.ShowSingleToast("Memory marked: " + MemoryMarkService.ToMegabytes(MemoryMarkService.MarkedBytes.Value));
        }
    }
}
