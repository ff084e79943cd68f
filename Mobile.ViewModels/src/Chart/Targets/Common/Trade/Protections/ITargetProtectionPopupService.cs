/*
 * Shows stop loss and take profit popups, each with an optional invalid price and the provider
 * name.
 */
namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections
{
   public interface ITargetProtectionPopupService
   {
      void ShowStopLossPopup(bool isGuaranteedStopLossChecked, decimal? correctedPrice, decimal? invalidPrice, string provider);
      void ShowTakeProfitPopup(decimal? availablePrice, decimal? invalidPrice, string provider);
   }
}
