/*
 * Extension methods that add the stop loss options widget and the entry trigger-side button to a
 * binding chain. Each turns a sub-view-model path into root-source paths, using
 * OrderExpiryBindings.ParameterReplacer in the same way as BindOrderExpiry. Both trigger buttons
 * get their label from TriggerText and open their list through the view-model's select command.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Domain.Trading.Protection;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Settings.QuickTrade;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.CreateOrder
{
    /// <summary>
    /// A stop loss's options (widget_stop_loss_options): trailing, guaranteed (shown where the symbol allows it, enabled
    /// where the account may use it) and the side that triggers it, picked from a list; and a stop order's entry trigger
    /// side (widget_trigger_method, shown for the orders that have one).
    /// </summary>
    public static class StopLossOptionsBindings
    {
        /// <summary>
        /// isGuaranteed and guaranteedState are passed in as full root-source paths, not built
        /// through Of.
        /// </summary>
        public static BindingDescriptionSet<TOwner, TSource> BindStopLossOptions<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set, View view,
            Expression<Func<TSource, IStopLossViewModel>> stopLoss, Expression<Func<TSource, bool>> isGuaranteed,
            Expression<Func<TSource, GuaranteedStopLossState>> guaranteedState) where TOwner : class, IMvxBindingContextOwner
        {
            Expression<Func<TSource, T>> Of<T>(Expression<Func<IStopLossViewModel, T>> member) =>
                Expression.Lambda<Func<TSource, T>>(new OrderExpiryBindings.ParameterReplacer(member.Parameters[0], stopLoss.Body).Visit(member.Body), stopLoss.Parameters);

            var guaranteed = view.FindViewById<CheckBox>(Resource.Id.StopLossOptions_GuaranteedCheckBox);
            var trigger = view.FindViewById<Button>(Resource.Id.StopLossOptions_TriggerMethodButton);
            // The guaranteed checkbox gets two bindings: its Checked value two-way from
            // isGuaranteed, and its visibility and enabled state from guaranteedState.
            return set.BindProperty(view.FindViewById<CheckBox>(Resource.Id.StopLossOptions_TrailingCheckBox), v => v.Checked, Of(s => s.IsTrailingStopLoss), BindingMode.TwoWay)
                      .BindProperty(guaranteed, v => v.Checked, isGuaranteed, BindingMode.TwoWay)
                      .BindOneWay(guaranteed, (v, state) =>
                      {
                          // State None hides the box; every other state shows it.
                          v.Visibility = state == GuaranteedStopLossState.None ? ViewStates.Gone : ViewStates.Visible;
                          // Only FullAccess enables the box, so any other non-None state shows it
                          // disabled.
                          v.Enabled = state == GuaranteedStopLossState.FullAccess;
                      }, guaranteedState)
                      .BindOneWay(trigger, (v, method) => v.Text = TriggerText(method), Of(s => s.SelectedTriggerMethod))
                      .BindClick(trigger, Of(s => s.SelectTriggerMethodCommand));
        }

        public static BindingDescriptionSet<TOwner, TSource> BindEntryTriggerMethod<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set, View view,
            Expression<Func<TSource, IEntryPriceViewModel>> entryPrice) where TOwner : class, IMvxBindingContextOwner
        {
            Expression<Func<TSource, T>> Of<T>(Expression<Func<IEntryPriceViewModel, T>> member) =>
                Expression.Lambda<Func<TSource, T>>(new OrderExpiryBindings.ParameterReplacer(member.Parameters[0], entryPrice.Body).Visit(member.Body), entryPrice.Parameters);

            var trigger = view.FindViewById<Button>(Resource.Id.EntryTriggerMethodButton);
            // The button is hidden unless the entry price has a trigger side.
            return set.BindVisibility(trigger, Of(e => e.HasTriggerSide))
                      .BindOneWay(trigger, (v, method) => v.Text = TriggerText(method), Of(e => e.SelectedTriggerMethod))
                      .BindClick(trigger, Of(e => e.SelectTriggerMethodCommand));
        }

        /// <summary>
        /// The label is the localized trigger-side text, a colon and a space, then the option's
        /// title. A null option leaves only the label and the colon.
        /// </summary>
        private static string TriggerText(IListOptionViewModelWithValue<OrderTriggerMethod> method) => $"{MobileStrings.TriggerSide}: {method?.Title}";
    }
}
