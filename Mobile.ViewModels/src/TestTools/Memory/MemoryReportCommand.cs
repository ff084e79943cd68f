/*
 * Builds a text memory report on the main thread and shows it in a message box. The mark and
 * whether measurement is enabled come from the static MemoryMarkService.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// Shows the managed memory after a full collection and, when measuring with a mark, the change since the mark.
    /// </summary>
    [Export(InstanceKind.Shared, typeof(IMemoryReportCommand))]
    public class MemoryReportCommand : MobileCommandBase, IMemoryReportCommand
    {
        private readonly IDialogService _dialogService;

        public MemoryReportCommand(IDialogService dialogService) : base(true, false)
        {
            _dialogService = dialogService;
        }

        protected override async void ExecuteForMainThread()
        {
            // Passing true forces a full collection before reading, so reclaimable garbage is left
            // out of the figure, and the call blocks while it collects.
            var bytes = System.GC.GetTotalMemory(true);
            var report = "Managed memory: " + MemoryMarkService.ToMegabytes(bytes);
            if (MemoryMarkService.IsMeasurementEnabled && MemoryMarkService.MarkedBytes.HasValue)
            {
                // The delta can be negative. With 80 MB marked and 60 MB now, bytes minus
                // MarkedBytes is minus 20 MB of bytes before formatting.
                report += "\nSince mark: " + MemoryMarkService.ToMegabytes(bytes - MemoryMarkService.MarkedBytes.Value);
            }

            await _dialogService.ShowMessageBoxAsync("Memory report", report, MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}
