/*
 * Exported factory that builds target protection view models from the injected value-source, popup
 * and guaranteed-stop factories. Each call creates a fresh default trade side context for the new
 * view model, and the view model then overwrites it with the provider's side when one is known. No
 * state is kept between calls, so instances share only the injected services.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ValueSources;
using Mobile.ViewModels.Controls.Protection.StopLoss;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections
{
   /// <summary>
   /// Registered under the contract name "Chart", so only lookups that use that name resolve this
   /// implementation.
   /// </summary>
   [Export("Chart", typeof(ITargetProtectionsViewModelFactory))]
   public class TargetProtectionsViewModelFactory : ITargetProtectionsViewModelFactory
   {
      private readonly ITargetProtectionValueSourceFactory _protectionValueSourceFactory;
      private readonly ITradeSideContextFactory _tradeSideContextFactory;
      private readonly ITargetProtectionPopupService _popupService;
      private readonly IMobileIsGuaranteedStopLossAllowedValueSourceFactory _isGuaranteedStopLossAllowedValueSourceFactory;
      private readonly IGuaranteedStopLossStateValueSourceFactory _guaranteedStopLossStateValueSourceFactory;

      public TargetProtectionsViewModelFactory(ITargetProtectionValueSourceFactory protectionValueSourceFactory,
         ITradeSideContextFactory tradeSideContextFactory,
         ITargetProtectionPopupService popupService,
         IMobileIsGuaranteedStopLossAllowedValueSourceFactory isGuaranteedStopLossAllowedValueSourceFactory,
         IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory)
      {
         _protectionValueSourceFactory = protectionValueSourceFactory;
         _tradeSideContextFactory = tradeSideContextFactory;
         _popupService = popupService;
         _isGuaranteedStopLossAllowedValueSourceFactory = isGuaranteedStopLossAllowedValueSourceFactory;
         _guaranteedStopLossStateValueSourceFactory = guaranteedStopLossStateValueSourceFactory;
      }

      public ITargetProtectionsViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, ITargetTradingDataProvider targetContext, string providerName)
      {
         // The trade side context is new for each view model, so changing the side in one view
         // model does not affect the others.
         return new TargetProtectionsViewModel(symbolContext, targetContext, providerName, _tradeSideContextFactory.CreateDefault(),
            _protectionValueSourceFactory, _popupService, _isGuaranteedStopLossAllowedValueSourceFactory, _guaranteedStopLossStateValueSourceFactory);
      }
   }
}
