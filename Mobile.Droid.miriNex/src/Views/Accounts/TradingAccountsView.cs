/*
 * Shows the user's trading accounts in a recycler list. TradingAccountsView binds the title and
 * the Accounts collection, and its template selector splits the items in two: group view models
 * become title-only rows, and every other item becomes an account row. Both kinds inflate the same
 * trading_accounts_item layout, so the group holder hides every child but the title. The account
 * row binds its texts, its editable name and its per-account buttons, each shown and enabled by
 * flags and commands on the account's view model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Accounts
{
    /// <summary>The user's trading accounts, grouped by sharing status: a title row per group, a row per account.</summary>
    public class TradingAccountsView : BaseFullScreenFragment<TradingAccountsViewModel>
    {
        protected override int LayoutId => Resource.Layout.trading_accounts;

        private TextView TitleText => FindViewById<TextView>(Resource.Id.TradingAccounts_TitleText);
        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.TradingAccounts_List);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TradingAccountsViewModel>, TradingAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            List.SetItemTemplateSelector(new TradingAccountTemplateSelector());
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindItemsSource(List, vm => vm.Accounts);
        }
    }

    /// <summary>A group's title row (accounts shared with me, shared by me), or an account's row.</summary>
    public sealed class TradingAccountTemplateSelector : IViewHolderTemplateSelector
    {
        /// <summary>
        /// View type for group title rows; every other item gets 0, and both values map to the same
        /// layout through GetItemLayoutId.
        /// </summary>
        private const int GroupViewType = 1;

        /// <summary>
        /// Used for both view types and settable, so any replacement layout must still hold every
        /// id the two holders look up, because they set text on those views.
        /// </summary>
        public int ItemTemplateId { get; set; } = Resource.Layout.trading_accounts_item;

        /// <summary>
        /// Example: an IAccountSharingStatusGroupViewModel gives 1 and gets
        /// TradingAccountGroupViewHolder; an account view model, or any other object, gives 0 and
        /// gets TradingAccountItemViewHolder.
        /// </summary>
        public int GetItemViewType(object forItemObject) => forItemObject is IAccountSharingStatusGroupViewModel ? GroupViewType : 0;

        public int GetItemLayoutId(int fromViewType) => ItemTemplateId;

        public AndroidRecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
            viewType == GroupViewType ? new TradingAccountGroupViewHolder(itemView, context) : new TradingAccountItemViewHolder(itemView, context);
    }

    /// <summary>A group's title: the row's other views are not shown.</summary>
    public class TradingAccountGroupViewHolder : BaseRecyclerViewHolder<IAccountSharingStatusGroupViewModel>
    {
        public TradingAccountGroupViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            // The row is the account row's layout, so every direct child except the title text is
            // set to Gone. The root must be a ViewGroup or the cast throws. This runs once per
            // holder, not on each bind, because this holder is only created for the group view
            // type.
            var row = (ViewGroup)itemView;
            for (var i = 0; i < row.ChildCount; i++)
            {
                row.GetChildAt(i).Visibility = row.GetChildAt(i).Id == Resource.Id.TradingAccountsItem_TitleText ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IAccountSharingStatusGroupViewModel>, IAccountSharingStatusGroupViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.TradingAccountsItem_TitleText), vm => vm.Title);
        }
    }

    /// <summary>
    /// An account's row: its title and subtitle, with whom it is shared, its name (renamed with the rename button), and
    /// its share, hide, revoke, decline and confirmation commands where the account has them.
    /// </summary>
    public class TradingAccountItemViewHolder : BaseRecyclerViewHolder<ITradingAccountViewModel>
    {
        public TradingAccountItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView TitleText => FindViewById<TextView>(Resource.Id.TradingAccountsItem_TitleText);
        private TextView SubtitleText => FindViewById<TextView>(Resource.Id.TradingAccountsItem_SubtitleText);
        private TextView SharingText => FindViewById<TextView>(Resource.Id.TradingAccountsItem_SharingText);
        private EditText NameEditText => FindViewById<EditText>(Resource.Id.TradingAccountsItem_NameEditText);
        private Button RenameButton => FindViewById<Button>(Resource.Id.TradingAccountsItem_RenameButton);
        private Button ShareButton => FindViewById<Button>(Resource.Id.TradingAccountsItem_ShareButton);
        private Button HideButton => FindViewById<Button>(Resource.Id.TradingAccountsItem_HideButton);
        private Button RevokeButton => FindViewById<Button>(Resource.Id.TradingAccountsItem_RevokeButton);
        private Button DeclineButton => FindViewById<Button>(Resource.Id.TradingAccountsItem_DeclineButton);
        private Button ConfirmationButton => FindViewById<Button>(Resource.Id.TradingAccountsItem_ConfirmationButton);

        protected override void Localize()
        {
            base.Localize();
            // The rename button is labelled Done because the name is edited in place, and this
            // button runs UpdateAccountNameCommand to commit it.
            RenameButton.Text = MobileStrings.Done;
            ShareButton.Text = MobileStrings.Share;
            HideButton.Text = MobileStrings.Hide;
            RevokeButton.Text = MobileStrings.RevokeAccess;
            DeclineButton.Text = MobileStrings.DeclineAccess;
            ConfirmationButton.Text = MobileStrings.ConfirmationRequiredTitle;
        }

        /// <summary>
        /// Edits to the name field flow back to AccountName, and BindError shows that property's
        /// validation error. The field is enabled, and the rename button shown, only while
        /// IsAccountNameCanBeChanged holds. The hide button's selected state mirrors IsHidden.
        /// Rename, share and hide follow their commands' enabled state, while revoke, decline and
        /// confirmation use plain clicks and stay enabled whenever they are shown.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ITradingAccountViewModel>, ITradingAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The sharing line is bound twice, to the partner and to its description. Both
            // handlers ignore the value passed and rebuild the text from DataContext through
            // Sharing, so a change to either property shows both current values. Example:
            // description "Shared by:" and partner "Trader1" give "Shared by: Trader1"; an empty
            // description gives an empty line even when a partner is set.
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindText(SubtitleText, vm => vm.Subtitle)
                      .BindOneWay(SharingText, (v, _) => v.Text = Sharing(DataContext), vm => vm.SharingPartnerNicknameOrEmail)
                      .BindOneWay(SharingText, (v, _) => v.Text = Sharing(DataContext), vm => vm.SharingPartnerNicknameOrEmailDescription)
                      .BindProperty(NameEditText, v => v.Text, vm => vm.AccountName, BindingMode.TwoWay)
                      .BindError(NameEditText, vm => vm.AccountName)
                      .BindOneWay(NameEditText, (v, canChange) => v.Enabled = canChange, vm => vm.IsAccountNameCanBeChanged)
                      .BindVisibility(RenameButton, vm => vm.IsAccountNameCanBeChanged)
                      .BindClickAndEnability(RenameButton, vm => vm.UpdateAccountNameCommand)
                      .BindVisibility(ShareButton, vm => vm.IsShareAccountButtonVisible)
                      .BindClickAndEnability(ShareButton, vm => vm.ShareAccountCommand)
                      .BindOneWay(HideButton, (v, hidden) => v.Selected = hidden, vm => vm.IsHidden)
                      .BindClickAndEnability(HideButton, vm => vm.ToggleIsHiddenCommand)
                      .BindVisibility(RevokeButton, vm => vm.IsRevokeAccessButtonVisible)
                      .BindClick(RevokeButton, vm => vm.RevokeAccountCommand)
                      .BindVisibility(DeclineButton, vm => vm.IsDeclineAccessButtonVisible)
                      .BindClick(DeclineButton, vm => vm.DeclineAccountCommand)
                      .BindVisibility(ConfirmationButton, vm => vm.IsConfirmationRequired)
                      .BindClick(ConfirmationButton, vm => vm.ConfirmationRequiredCommand);
        }

        /// <summary>"Shared with: partner" or "Shared by: owner"; nothing for an account that is not shared.</summary>
        private static string Sharing(ITradingAccountViewModel account) =>
            string.IsNullOrEmpty(account?.SharingPartnerNicknameOrEmailDescription) ? "" : $"{account.SharingPartnerNicknameOrEmailDescription} {account.SharingPartnerNicknameOrEmail}";
    }
}
