/*
 * Counts the drawings in the repository that belong to a symbol and, once there are 30 or more,
 * shows a message box and returns true. The caller is expected to stop adding a drawing when true
 * comes back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.LocalizedStrings;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Chart.Drawings
{
    public static class ShowDrawingsLimitService
    {
        public static async Task<bool> ShowDialogIfNeeded(string symbolName, IMainThreadDrawingRepository mainThreadDrawingRepository, IDialogService dialogService)
        {
            var count = mainThreadDrawingRepository.Items.Count(d => d.SymbolName == symbolName);
            // The limit is reached by existing drawings: with 29 the call returns false and one
            // more may be added, while with 30 the dialog appears.
            if (count < 30)
                return false;

            await ShowDrawingsLimitMessage(dialogService);
            return true;
        }

        private static async Task ShowDrawingsLimitMessage(IDialogService dialogService)
        {
            // The 30 put into the message is the same number as the threshold above, so changing
            // the limit means changing both.
            var text = string.Format(MobileStrings.Drawings_DueToMobileVersionPerformanceLimitationsYouCanOnlyUseUpTo__0__DrawingsInOneChart, 30)
                + Environment.NewLine + MobileStrings.Drawings_PleaseRemoveSomeDrawingsBeforeAddingNewOnes;
            await dialogService.ShowMessageBoxAsync(MobileStrings.AddNewDrawing, text, MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}
