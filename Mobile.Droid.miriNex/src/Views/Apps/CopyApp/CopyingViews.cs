/*
 * Views for the copying tab and for starting a copy: the tab's tree of brokers, accounts and
 * copyings, the start page with its amount validation, the risk acknowledgement page, and the
 * dialog that picks the account to invest from. Most rows are built by generic text-row helpers,
 * given per-type selectors for their texts, command and button caption. The picker dialog is the
 * exception: each broker row is its own view holder with a nested list of accounts. Every view
 * binds its widgets after calling the base. Typed amounts pass through DecimalToStringConverter
 * into the view model, which also supplies the errors shown on the field.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    /// <summary>The copying tab: brokers, under each its accounts, under each account its copyings (a tap opens one).</summary>
    public class CopyingTabView : TabFragment<ICopyingTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_copying_tab;

        private View ProgressBar => FindViewById<View>(Resource.Id.CopyCopying_ProgressBar);
        private TextView EmptyTextView => FindViewById<TextView>(Resource.Id.CopyCopying_EmptyTextView);
        private DecoratedExpandableRecyclerView List => FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.CopyCopying_List);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Fixed empty-list text, shown by the IsListEmpty binding.
            EmptyTextView.Text = "No copyings";
            // One row kind per item type in the expandable collection. A broker row shows name and
            // status with no button. An account row shows name and details, and its "+/-" button
            // runs ToggleIsExpandedCommand. A copying row shows the provider and equity, and its
            // "Details" button runs ShowDetailsCommand.
            List.SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IBrokerViewModel>(vm => vm.Name, vm => vm.PlantStatusTitle)
                .Row<IExpandableParentAccountViewModel>(vm => vm.Name, vm => vm.AccountViewModel.Details, vm => vm.ToggleIsExpandedCommand, "+/-")
                .Row<IFollowerViewModel>(vm => vm.StrategyProviderName, vm => vm.EquityText, vm => vm.ShowDetailsCommand, "Details"));
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyingTabViewModel>, ICopyingTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The expandable items binding feeds the list from BrokersExpandableCollection. Which
            // accounts are open is held in the view models and changed through
            // ToggleIsExpandedCommand, not in this view.
            bindingSet.BindVisibility(ProgressBar, vm => vm.IsLoading)
                      .BindVisibility(EmptyTextView, vm => vm.IsListEmpty)
                      .BindExpandableItemsSource(List, vm => vm.BrokersExpandableCollection);
        }
    }

    /// <summary>
    /// Start copying a strategy: the account to copy with, the investment (its errors on the field), the warnings and
    /// errors, and the start button.
    /// </summary>
    public class StartCopyingView : BaseFullScreenFragment<IStartCopyingViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_start_copying;

        private TextView Text(int id) => FindViewById<TextView>(id);
        private Button AccountButton => FindViewById<Button>(Resource.Id.CopyStart_AccountButton);
        private EditText AmountEditText => FindViewById<EditText>(Resource.Id.CopyStart_AmountEditText);
        private Button StartButton => FindViewById<Button>(Resource.Id.CopyStart_StartButton);
        private DecoratedRecyclerView WarningsList => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyStart_WarningsList);
        private DecoratedRecyclerView ErrorsList => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyStart_ErrorsList);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Both lists use the same one-text row, showing each item's Message.
            TextRowViewHolder<IWarningViewModel>.Use(WarningsList, vm => vm.Message);
            TextRowViewHolder<IWarningViewModel>.Use(ErrorsList, vm => vm.Message);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStartCopyingViewModel>, IStartCopyingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The account button shows SelectedAccount.Title and opens the account selector. The
            // minimum investment uses its default ToString, and a null minimum clears the text.
            // Amount is two-way through DecimalToStringConverter, and BindError puts the view
            // model's errors for Amount on the field. The start button's caption, click and
            // enabled state all come from the view model.
            bindingSet.BindText(Text(Resource.Id.CopyStart_ProviderTextView), vm => vm.StrategyProviderTitleViewModel.Title)
                      .BindText(AccountButton, vm => vm.AccountSelectorViewModel.SelectedAccount.Title)
                      .BindClick(AccountButton, vm => vm.AccountSelectorViewModel.SelectAccountCommand)
                      .BindText(Text(Resource.Id.CopyStart_AvailableFundsTextView), vm => vm.AvailableFundsFormatted)
                      .BindOneWay(Text(Resource.Id.CopyStart_MinInvestmentTextView), (v, min) => v.Text = min?.ToString(), vm => vm.MinInvestmentInAccountCurrency)
                      .BindProperty(AmountEditText, v => v.Text, vm => vm.Amount, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindError(AmountEditText, vm => vm.Amount)
                      .BindItemsSource(WarningsList, vm => vm.WarningsViewModel.WarningViewModels)
                      .BindItemsSource(ErrorsList, vm => vm.ErrorsViewModel.ErrorViewModels)
                      .BindText(Text(Resource.Id.CopyStart_ErrorTextView), vm => vm.ErrorsViewModel.ErrorText)
                      .BindText(StartButton, vm => vm.StickyButtonTitle)
                      .BindClickAndEnability(StartButton, vm => vm.StartCopyingCommand);
        }
    }

    /// <summary>The risk warning before copying starts: the broker and strategy, the five acknowledgements, the agreement and the button.</summary>
    public class StartCopyingWarningView : BaseFullScreenFragment<IStartCopyingWarningPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_start_copying_warning;

        private CheckBox Check(int id) => FindViewById<CheckBox>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStartCopyingWarningPageViewModel>, IStartCopyingWarningPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Looked up once into a local because two bindings below use the same button.
            var start = FindViewById<Button>(Resource.Id.CopyWarning_StartButton);
            // The five check boxes are two-way: ticking one sets Checkbox1 through Checkbox5, and
            // view model changes tick them back. The start button's caption, click and enabled
            // state all come from the view model, so any rule tying them to the boxes is kept
            // there, not in this view.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.CopyWarning_BrokerTextView), vm => vm.BrokerTitle)
                      .BindText(FindViewById<TextView>(Resource.Id.CopyWarning_StrategyTextView), vm => vm.StrategyName)
                      .BindCheckedTwoWay(Check(Resource.Id.CopyWarning_Checkbox1), vm => vm.Checkbox1)
                      .BindCheckedTwoWay(Check(Resource.Id.CopyWarning_Checkbox2), vm => vm.Checkbox2)
                      .BindCheckedTwoWay(Check(Resource.Id.CopyWarning_Checkbox3), vm => vm.Checkbox3)
                      .BindCheckedTwoWay(Check(Resource.Id.CopyWarning_Checkbox4), vm => vm.Checkbox4)
                      .BindCheckedTwoWay(Check(Resource.Id.CopyWarning_Checkbox5), vm => vm.Checkbox5)
                      .BindClick(FindViewById<Button>(Resource.Id.CopyWarning_EulaButton), vm => vm.ShowEulaCommand)
                      .BindText(start, vm => vm.StickyButtonTitle)
                      .BindClickAndEnability(start, vm => vm.StickyButtonCommand);
        }
    }

    /// <summary>The dialog that picks the account to invest from: the brokers, each with its accounts (a tap picks one).</summary>
    public class SelectInvestmentDialogView : BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_select_investment;

        private DecoratedRecyclerView BrokersList => FindViewById<DecoratedRecyclerView>(Resource.Id.CopySelectInvestment_BrokersList);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>, ISelectInvestmentDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each broker row gets its own view holder, installed on the line before the brokers
            // are bound as the list's items.
            BrokersList.SetViewHolderCreator((itemView, context) => new SelectInvestmentBrokerViewHolder(itemView, context));
            bindingSet.BindItemsSource(BrokersList, vm => vm.Brokers)
                      .BindClick(FindViewById<Button>(Resource.Id.CopySelectInvestment_CancelButton), vm => vm.CancelCommand);
        }
    }

    /// <summary>A broker in the select-investment dialog, with its accounts.</summary>
    public class SelectInvestmentBrokerViewHolder : BaseRecyclerViewHolder<ISelectInvestmentBrokerViewModel>
    {
        /// <summary>
        /// Built by the creator set in SelectInvestmentDialogView.CreateBindings.
        /// </summary>
        public SelectInvestmentBrokerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISelectInvestmentBrokerViewModel>, ISelectInvestmentBrokerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each broker row holds its own nested list, which every holder sets up and binds for
            // itself.
            var accounts = FindViewById<DecoratedRecyclerView>(Resource.Id.CopySelectInvestmentBroker_AccountsList);
            // Account rows show the account details and the copy trading text. Their "Select"
            // button runs ClickCommand, which is how a pick is made.
            TextRowViewHolder<ISelectInvestmentAccountViewModel>.Use(accounts, vm => vm.AccountViewModel.Details, vm => vm.CopyTradingAccountText, vm => vm.ClickCommand, "Select");
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.CopySelectInvestmentBroker_TitleTextView), vm => vm.Title)
                      .BindItemsSource(accounts, vm => vm.Accounts);
        }
    }
}
