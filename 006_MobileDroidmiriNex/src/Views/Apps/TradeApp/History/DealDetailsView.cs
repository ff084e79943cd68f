using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>
    /// A deal's details: symbol and direction, size, prices (each with the other side's price at that moment), times,
    /// results and the deal's identity.
    /// </summary>
    public class DealDetailsView : BaseFullScreenFragment<IDealDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.deal_details;

        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IDealDetailsViewModel>, IDealDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(Text(Resource.Id.DealDetailsTitleTextView), vm => vm.Title)
                      .BindVisibility(FindViewById<View>(Resource.Id.DealDetailsProgressBar), vm => vm.IsLoading)
                      .BindText(Text(Resource.Id.DealDetailsSymbolTextView), vm => vm.SymbolCardViewModel.SymbolName)
                      .BindText(Text(Resource.Id.DealDetailsDirectionTextView), vm => vm.SymbolCardViewModel.OpeningDirection)
                      .BindText(Text(Resource.Id.DealDetailsFilledSizeTextView), vm => vm.VolumeCardViewModel.FilledSizeValue)
                      .BindOneWay(Text(Resource.Id.DealDetailsEntryPriceTextView), (v, card) => v.Text = card == null ? null : $"{card.EntryPrice} {card.OppositeEntryPrice}".Trim(),
                                  vm => vm.PriceCardViewModel)
                      .BindOneWay(Text(Resource.Id.DealDetailsClosingPriceTextView), (v, card) => v.Text = card == null ? null : $"{card.ClosingPrice} {card.OppositeClosingPrice}".Trim(),
                                  vm => vm.PriceCardViewModel)
                      .BindText(Text(Resource.Id.DealDetailsOpeningTimeTextView), vm => vm.TimeCardViewModel.OpeningTime)
                      .BindText(Text(Resource.Id.DealDetailsClosingTimeTextView), vm => vm.TimeCardViewModel.ClosingTime)
                      .BindText(Text(Resource.Id.DealDetailsGrossPnLTextView), vm => vm.ResultsAndFeeCardViewModel.GrossRealizedPnL)
                      .BindText(Text(Resource.Id.DealDetailsNetPnLTextView), vm => vm.ResultsAndFeeCardViewModel.NetRealizedPnL)
                      .BindText(Text(Resource.Id.DealDetailsIdTextView), vm => vm.InfoCardViewModel.DealID)
                      .BindText(Text(Resource.Id.DealDetailsStatusTextView), vm => vm.InfoCardViewModel.StatusString);
        }
    }
}
