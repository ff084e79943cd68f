using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Accounts
{
    /// <summary>The user's trading accounts, grouped by sharing status: a row per account with its share and hide commands.</summary>
    public class TradingAccountsView : BaseFullScreenFragment<TradingAccountsViewModel>
    {
        protected override int LayoutId => Resource.Layout.trading_accounts;

        private TextView TitleText => FindViewById<TextView>(Resource.Id.TradingAccounts_TitleText);
        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.TradingAccounts_List);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TradingAccountsViewModel>, TradingAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            List.SetViewHolderCreator((itemView, context) => new TradingAccountItemViewHolder(itemView, context));
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindItemsSource(List, vm => vm.Accounts);
        }
    }

    /// <summary>
    /// A row of the accounts list: a group's title, or an account's title and subtitle with its share and hide
    /// commands where the account has them.
    /// </summary>
    public class TradingAccountItemViewHolder : BaseRecyclerViewHolder<ITradingAccountGroupedViewModel>
    {
        public TradingAccountItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView TitleText => FindViewById<TextView>(Resource.Id.TradingAccountsItem_TitleText);
        private TextView SubtitleText => FindViewById<TextView>(Resource.Id.TradingAccountsItem_SubtitleText);
        private Button ShareButton => FindViewById<Button>(Resource.Id.TradingAccountsItem_ShareButton);
        private Button HideButton => FindViewById<Button>(Resource.Id.TradingAccountsItem_HideButton);

        protected override void Localize()
        {
            base.Localize();
            ShareButton.Text = MobileStrings.Share;
            HideButton.Text = MobileStrings.Hide;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ITradingAccountGroupedViewModel>, ITradingAccountGroupedViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindOneWay(this, (v, item) => v.Show(item), vm => vm);
        }

        private void Show(ITradingAccountGroupedViewModel item)
        {
            var account = item as ITradingAccountViewModel;
            TitleText.Text = account?.Title ?? (item as IAccountSharingStatusGroupViewModel)?.Title;
            SubtitleText.Text = account?.Subtitle;
            ShareButton.Visibility = account != null && account.IsShareAccountButtonVisible ? ViewStates.Visible : ViewStates.Gone;
            HideButton.Visibility = account != null ? ViewStates.Visible : ViewStates.Gone;
            HideButton.Selected = account != null && account.IsHidden;
            ShareButton.Click -= OnShareClick;
            ShareButton.Click += OnShareClick;
            HideButton.Click -= OnHideClick;
            HideButton.Click += OnHideClick;
        }

        private void OnShareClick(object sender, System.EventArgs e) => Execute((DataContext as ITradingAccountViewModel)?.ShareAccountCommand);

        private void OnHideClick(object sender, System.EventArgs e) => Execute((DataContext as ITradingAccountViewModel)?.ToggleIsHiddenCommand);

        private static void Execute(Core.Binding.Core.IMobileCommand command)
        {
            if (command != null && command.CanExecute())
            {
                command.Execute();
            }
        }
    }
}
