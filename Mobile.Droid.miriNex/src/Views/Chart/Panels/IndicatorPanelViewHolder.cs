/*
 * Sizes an indicator panel row in a recycler list as a fraction of the enclosing chart's height.
 * The stored percentage is bound from the view model, is applied on every set and is applied again
 * on attach. A live percentage during resizing is also bound, but zero and repeated values are
 * ignored. If no ChartView is found three parents up, the row's layout height is left unchanged.
 */
using System;
using Android.Views;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
	public class IndicatorPanelViewHolder : BaseRecyclerViewHolder<IIndicatorPanelViewModel>
	{
		private decimal _heightPercentageFromStorage;

		private decimal _heightPercentageDuringResizing;

		public IndicatorPanelViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		[UsedImplicitly]
		public decimal HeightPercentageFromStorage
		{
			get { return _heightPercentageFromStorage; }
			set
			{
				_heightPercentageFromStorage = value;
				ApplyHeight(HeightPercentageFromStorage);
				ItemView.RequestLayout();
			}
		}

		[UsedImplicitly]
		public decimal HeightPercentageDuringResizing
		{
			get { return _heightPercentageDuringResizing; }
			set
			{
				// Zero is skipped so an unset value never collapses the row, and an unchanged
				// value skips a redundant layout pass.
				if (value == decimal.Zero || value == HeightPercentageDuringResizing)
				{
					return;
				}

				_heightPercentageDuringResizing = value;
				ApplyHeight(HeightPercentageDuringResizing);
				ItemView.RequestLayout();
			}
		}

		private void ApplyHeight(decimal heightPercentage)
		{
			// Example: a chart height of 1200 with 0.25 gives 300; 0.2505 gives 300.6, which
			// rounds to 301. Before attachment Parent is null, so nothing changes;
			// OnAttachedToWindow covers that case.
			if (this.ItemView.Parent?.Parent?.Parent is ChartView chartView)
			{
				ItemView.LayoutParameters.Height = Convert.ToInt32(chartView.Height * heightPercentage);
			}
		}

		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			// Only the layout parameters are changed here; no RequestLayout call follows.
			ApplyHeight(HeightPercentageFromStorage);
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorPanelViewModel>, IIndicatorPanelViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindDataContext(PanelView, vm => vm)
			          .BindProperty(this, v => v.HeightPercentageDuringResizing, vm => vm.HeightPercentageDuringResizing)
			          .BindProperty(this, v => v.HeightPercentageFromStorage, vm => vm.HeightPercentageFromStorage);
		}

		IndicatorPanelView PanelView => FindViewById<IndicatorPanelView>(Resource.Id.chart_ind_item_panel_view);

		public int? DoNotMoveRegion => null;
	}
}
