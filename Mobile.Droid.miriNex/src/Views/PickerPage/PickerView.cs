/*
 * Shows a list to pick from. The page builds each row as a PickerItemViewHolder and hands it a
 * callback that writes the tapped item into the view model's SelectedItem. A row shows a title
 * chosen by its item's type. When tapped, a row passes its current item to the callback unless
 * that item is an account sharing status group. The apply button is visible only while
 * IsMultipleChoice is true.
 */
using System;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.PickerPage;

namespace Mobile.Droid.miriNex.Views.PickerPage
{
    /// <summary>
    /// A list to pick from (such as the trading account to switch to): a tap on a row selects its item; a
    /// multiple-choice list is applied with the apply button.
    /// </summary>
    public class PickerView : BaseFullScreenFragment<IPickerViewModel>
    {
        protected override int LayoutId => Resource.Layout.picker_page;

        private TextView TitleText => FindViewById<TextView>(Resource.Id.Picker_TitleText);
        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.Picker_List);
        private Button ApplyButton => FindViewById<Button>(Resource.Id.Picker_ApplyButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPickerViewModel>, IPickerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The callback reads DataContext when a row is tapped, not when the factory is
            // created. The pick therefore goes to whichever view model the page holds at that
            // moment.
            List.SetViewHolderCreator((itemView, context) => new PickerItemViewHolder(itemView, context, item => DataContext.SelectedItem = item));
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindItemsSource(List, vm => vm.ItemsSource)
                      .BindClick(ApplyButton, vm => vm.ApplyCommand)
                      .BindVisibility(ApplyButton, vm => vm.IsMultipleChoice);
        }
    }

    /// <summary>A row of a picker: the item's title; a tap picks it (a group title is not picked).</summary>
    public class PickerItemViewHolder : BaseRecyclerViewHolder<object>
    {
        private readonly Action<object> _pick;

        public PickerItemViewHolder(View itemView, IMvxAndroidBindingContext context, Action<object> pick) : base(itemView, context)
        {
            _pick = pick;
            // The handler is attached once per holder and reads DataContext at tap time. A
            // recycled row therefore picks the item it currently shows, not the one it was first
            // bound to.
            TextView.Click += (sender, args) =>
            {
                if (!(DataContext is IAccountSharingStatusGroupViewModel))
                {
                    _pick(DataContext);
                }
            };
        }

        private TextView TextView => FindViewById<TextView>(Resource.Id.PickerItem_Text);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<object>, object> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Binding the whole item (vm => vm) makes the text follow the row's current item, with
            // Title choosing which string to show.
            bindingSet.BindOneWay(TextView, (v, item) => v.Text = Title(item), vm => vm);
        }

        private static string Title(object item)
        {
            // Cases are tried in order and the first match wins, so an item that fits several
            // interfaces gets the earliest title. Anything unmatched falls back to ToString. A
            // null item gives null text.
            switch (item)
            {
                case ILinkedAccountViewModel account:
                    return account.TitleWithBrokerName;
                case ITradingAccountViewModel account:
                    return account.Title;
                case IAccountSharingStatusGroupViewModel group:
                    return group.Title;
                case Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistViewModel watchlist:
                    return watchlist.Name;
                case ITitleProvider titled:
                    return titled.Title;
                case ICheckBoxItemViewModel checkBoxItem:
                    return checkBoxItem.Title;
                default:
                    return item?.ToString();
            }
        }
    }
}
