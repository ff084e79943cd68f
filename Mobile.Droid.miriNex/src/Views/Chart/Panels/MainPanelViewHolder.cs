using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    /// <summary>The header row of the panels list: the main price panel, bound to the main panel view model.</summary>
    public class MainPanelViewHolder : BaseRecyclerViewHolder<IMainPanelViewModel>
    {
        public MainPanelViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IMainPanelViewModel>, IMainPanelViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(PanelView, vm => vm);
        }

        private MainPanelView PanelView => FindViewById<MainPanelView>(Resource.Id.chart_main_item_panel_view);
    }
}
