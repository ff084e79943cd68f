/*
 * Navigatable Neutral details screen made of common details, Neutral prices and a header. Unlike
 * the LongShort screen it has no trade view model or estimated profit.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Details;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral
{
   public interface IBbspNeutralTargetDetailsScreenViewModel : INavigatableViewModel
   {
      IBbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }
      IBbspNeutralTargetPricesViewModel PricesViewModel { get; }
      IBbspTargetHeaderViewModel HeaderViewModel { get; }
   }
}
