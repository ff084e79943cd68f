/*
 * Shows an information dialog telling the user that a stop-loss, guaranteed stop-loss or
 * take-profit price was replaced by a corrected one. Both public methods pick a long title and a
 * short label for the kind of protection. They pass these, with the two prices and the provider
 * name, to one shared helper that builds the message and opens the dialog.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections
{
    [Export("Chart", typeof(ITargetProtectionPopupService))]
    public class TargetProtectionPopupService : ITargetProtectionPopupService
    {
        private readonly IDialogService _dialogService;

        public TargetProtectionPopupService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public void ShowStopLossPopup(bool isGuaranteedStopLossChecked, decimal? correctedPrice, decimal? invalidPrice, string provider)
        {
            // The guaranteed flag chooses both strings together, so the title and the short label
            // always name the same kind of stop.
            var protectionTitle = isGuaranteedStopLossChecked ? MobileStrings.GuaranteedStopLoss : MobileStrings.StopLoss;
            var shortProtectionString = isGuaranteedStopLossChecked ? MobileStrings.GSL : MobileStrings.SL;
            ShowDialog(protectionTitle, shortProtectionString, correctedPrice, invalidPrice, provider);
        }

        public void ShowTakeProfitPopup(decimal? availablePrice, decimal? invalidPrice, string provider)
        {
            // Take-profit has no guaranteed variant, so its title and short label are fixed.
            ShowDialog(MobileStrings.TakeProfit, MobileStrings.TP, availablePrice, invalidPrice, provider);
        }

        private void ShowDialog(string protectionTitle, string shortProtectionString, decimal? correctedPrice, decimal? invalidPrice, string provider)
        {
            // Arguments are positional: {0} title, {1} corrected price, {2} short label, {3}
            // provider, {4} invalid price. Reordering them changes the text, and a null price
            // formats as empty text.
            var message = string.Format(
                MobileStrings._0_Price_1_WasSetInOrderToKeepMin_2_Distance_0_ProvidedBy_3_4,
                protectionTitle,
                correctedPrice,
                shortProtectionString,
                provider,
                invalidPrice);

            _dialogService.ShowMessageBoxAsync(protectionTitle, message, MobileStrings.GotIt, PublicCancellationToken.None);
        }
    }
}
