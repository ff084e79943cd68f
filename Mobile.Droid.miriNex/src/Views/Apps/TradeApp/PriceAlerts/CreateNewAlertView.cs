/*
 * Shows a form for creating a price alert and keeps every control in step with the view model
 * through bindings, holding no state of its own. Localize sets fixed captions and CreateBindings
 * wires text, checked state, the price and its error, and the create command. Each calls its base
 * first, so the base setup is in place before this view adds to it.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Domain.Symbols;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// Create a price alert: the symbol and its quotes, bid or ask, above or below, the price, a comment, whether
    /// it pops up, and create.
    /// </summary>
    public class CreateNewAlertView : BaseFullScreenFragment<ICreateNewAlertViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_price_alert;

        /// <summary>
        /// Each control property calls FindViewById on every read and caches nothing in a field, so
        /// all of them depend on the layout named by LayoutId being the one shown.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.CreateAlertTitleTextView);
        private Button SymbolButton => FindViewById<Button>(Resource.Id.CreateAlertSymbolButton);
        private TextView QuotesTextView => FindViewById<TextView>(Resource.Id.CreateAlertQuotesTextView);
        private CheckBox BidCheckBox => FindViewById<CheckBox>(Resource.Id.CreateAlertBidCheckBox);
        private CheckBox AskCheckBox => FindViewById<CheckBox>(Resource.Id.CreateAlertAskCheckBox);
        private CheckBox AboveCheckBox => FindViewById<CheckBox>(Resource.Id.CreateAlertAboveCheckBox);
        private EditText PriceEditText => FindViewById<EditText>(Resource.Id.CreateAlertPriceEditText);
        private EditText CommentEditText => FindViewById<EditText>(Resource.Id.CreateAlertCommentEditText);
        private CheckBox ShowPopupCheckBox => FindViewById<CheckBox>(Resource.Id.CreateAlertShowPopupCheckBox);
        private Button CreateButton => FindViewById<Button>(Resource.Id.CreateAlertCreateButton);
        private View ProgressBar => FindViewById<View>(Resource.Id.CreateAlertProgressBar);

        protected override void Localize(View view)
        {
            base.Localize(view);
            BidCheckBox.Text = MobileStrings.Bid;
            AskCheckBox.Text = MobileStrings.Ask;
            // There is only an "above" box: checked reads as higher than or equal to the price,
            // and its binding maps it to and from ConditionType through its own converter.
            AboveCheckBox.Text = MobileStrings.HigherThanOrEqualTo;
            ShowPopupCheckBox.Text = MobileStrings.ShowPopup;
            CreateButton.Text = MobileStrings.CreatePriceAlert;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICreateNewAlertViewModel>, ICreateNewAlertViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Bid and Ask both bind to the one SpotPriceType, each passing its own enum value as
            // the converter parameter, so the box whose value matches is the checked one. The
            // price text goes through DecimalToStringConverter in both directions. A second
            // binding sets the field's Error from the SpotPrice entry of Errors and clears it when
            // Errors is null or that entry is null or empty. The create button uses
            // BindClickAndEnability, which ties it to CreateAlertCommand.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindVisibility(ProgressBar, vm => vm.IsLoading)
                      .BindText(SymbolButton, vm => vm.ContentViewModel.SymbolSelectorViewModel.SelectedSymbol.Title)
                      .BindClick(SymbolButton, vm => vm.ContentViewModel.SymbolSelectorViewModel.SelectSymbolCommand)
                      .BindText(QuotesTextView, vm => vm.ContentViewModel.SymbolSelectorViewModel.SelectedSymbolQuotes)
                      .BindCheckedTwoWay(BidCheckBox, vm => vm.ContentViewModel.SpotPriceType, EqualsToBooleanConverter.Instance, SpotPriceType.Bid)
                      .BindCheckedTwoWay(AskCheckBox, vm => vm.ContentViewModel.SpotPriceType, EqualsToBooleanConverter.Instance, SpotPriceType.Ask)
                      .BindCheckedTwoWay(AboveCheckBox, vm => vm.ContentViewModel.ConditionType, ConditionTypeToIsSwitchRightItemSelectedConverter.Instance)
                      .BindProperty(PriceEditText, v => v.Text, vm => vm.ContentViewModel.SpotPrice, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(PriceEditText, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["SpotPrice"]) ? null : errors["SpotPrice"], vm => vm.ContentViewModel.Errors)
                      .BindProperty(CommentEditText, v => v.Text, vm => vm.ContentViewModel.Comment, BindingMode.TwoWay)
                      .BindCheckedTwoWay(ShowPopupCheckBox, vm => vm.ContentViewModel.ShowPopup)
                      .BindClickAndEnability(CreateButton, vm => vm.ContentViewModel.CreateAlertCommand);
        }
    }
}
