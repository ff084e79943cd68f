/*
 * Lists balance transactions. The tab binds the deposit and withdrawal totals as text and feeds
 * Items to a recycler view. Its rows are TransactionViewHolder instances, each bound to one
 * transaction view model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Transactions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
    /// <summary>The transactions tab: deposits and withdrawals in total and the balance transactions, a row each.</summary>
    public class TransactionsTabView : TabFragment<ITransactionsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.transactions_tab;

        private TextView DepositTextView => FindViewById<TextView>(Resource.Id.TransactionsDepositTextView);
        private TextView WithdrawalTextView => FindViewById<TextView>(Resource.Id.TransactionsWithdrawalTextView);
        private DecoratedRecyclerView TransactionsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.TransactionsRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ITransactionsTabViewModel>, ITransactionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The holder creator is set before BindItemsSource below, so the rows made for the
            // bound Items are TransactionViewHolder instances.
            TransactionsRecyclerView.SetViewHolderCreator((itemView, context) => new TransactionViewHolder(itemView, context));

            bindingSet.BindText(DepositTextView, vm => vm.DepositText)
                      .BindText(WithdrawalTextView, vm => vm.WithdrawalText)
                      .BindItemsSource(TransactionsRecyclerView, vm => vm.Items);
        }
    }

    /// <summary>A balance transaction: date, type, amount and note.</summary>
    public class TransactionViewHolder : BaseRecyclerViewHolder<ITransactionViewModel>
    {
        /// <summary>
        /// Passes the row view and binding context to the base holder; the row adds only bindings.
        /// </summary>
        public TransactionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ITransactionViewModel>, ITransactionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The date is read from Date.Value and shown with ToString, so a null value leaves the
            // text null. The type is shown with its own ToString and no localized string. Amount
            // and note are bound as ready-made text.
            bindingSet.BindOneWay(FindViewById<TextView>(Resource.Id.TransactionDateTextView), (v, date) => v.Text = date?.ToString(), vm => vm.Date.Value)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.TransactionTypeTextView), (v, type) => v.Text = type.ToString(), vm => vm.Type)
                      .BindText(FindViewById<TextView>(Resource.Id.TransactionAmountTextView), vm => vm.AmountText)
                      .BindText(FindViewById<TextView>(Resource.Id.TransactionNoteTextView), vm => vm.ExternalNote);
        }
    }
}
