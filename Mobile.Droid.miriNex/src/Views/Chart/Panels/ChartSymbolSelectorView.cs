/*
 * Shows the chart's symbol selector as a bindable view that inflates its own layout. The view
 * binds the layout's text view to the view model's Title and sends clicks anywhere on the view to
 * the view model's ClickCommand.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels;
using System.Linq.Expressions;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    [Register("mirinex.ChartSymbolSelectorView")]
    public class ChartSymbolSelectorView : BindableView<ChartSymbolSelectorView, IChartSymbolSelectorViewModel>
    {
        #region Construction

        public ChartSymbolSelectorView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {

        }

        #endregion

        #region Properties & Fields - Non-Public

        /// <summary>
        /// The base class inflates this layout, so the text view below can be found inside it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.chart_panels_symbol_selector;

        /// <summary>
        /// Looked up again on each access, and null if the layout lacks that id.
        /// </summary>
        private TextView? SymbolNameTextView => FindViewById<TextView>(Resource.Id.txt_chart_symbol_selector);

        #endregion


        #region Methods - Non-Public

        protected override void CreateBindings(BindingDescriptionSet<ChartSymbolSelectorView, IChartSymbolSelectorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The click binding targets this view rather than the text view, so the whole selector
            // runs the command.
            bindingSet.BindText(SymbolNameTextView, (Expression<Func<IChartSymbolSelectorViewModel, string>>)(vm => vm.Title)).BindClick(this, (Expression<Func<IChartSymbolSelectorViewModel, Core.Binding.Core.IMobileCommand>>)(vm => vm.ClickCommand));
        }

        #endregion
    }
}
