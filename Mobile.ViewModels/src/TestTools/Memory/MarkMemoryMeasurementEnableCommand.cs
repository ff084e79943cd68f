using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// Turns the memory measurement on or off; while off, the memory report shows no difference to the mark.
    /// </summary>
    [Export(InstanceKind.Shared, typeof(IMarkMemoryMeasurementEnableCommand))]
    public class MarkMemoryMeasurementEnableCommand : MobileCommandBase, IMarkMemoryMeasurementEnableCommand
    {
        private readonly IToastService _toastService;

        public MarkMemoryMeasurementEnableCommand(IToastService toastService) : base(true, false)
        {
            _toastService = toastService;
        }

        protected override void ExecuteForMainThread()
        {
            MemoryMarkService.IsMeasurementEnabled = !MemoryMarkService.IsMeasurementEnabled;
            _toastService.ShowSingleToast("Memory measurement " + (MemoryMarkService.IsMeasurementEnabled ? "enabled" : "disabled"));
        }
    }
}
