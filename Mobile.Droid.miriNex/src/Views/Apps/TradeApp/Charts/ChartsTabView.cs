/*
 * Builds the charts tab: a fragment hosts a recycler list of chart cards with a header row, and
 * separate view holders and item views bind each row to its own view model. The fragment registers
 * the card and header holder factories once its layout exists, and binds the list's header
 * context, items and header visibility in CreateBindings. The header holder binds a workspace
 * combo box and an add button, and gives the combo box's adapter one item-view factory for
 * dropdown rows and another for the selected-item display. Each chart card binds a title, an
 * embedded chart, its top buttons and a double-tap action.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Charts;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Charts
{
    public class ChartsTabView : TabFragment<ChartsTabViewModel>
    {

        protected override int LayoutId => Resource.Layout.ChartsTabView;

        public override InflatePriority InflatePriority => InflatePriority.Low;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ChartsTabViewModel>, ChartsTabViewModel> bindingSet)
        {
            // The progress bar is hidden only when IsDisposedByAndroid reports false, so a view
            // whose native side is already gone is never touched.
            if (ProgressBar.IsDisposedByAndroid() == false)
            {
                ProgressBar.Visibility = ViewStates.Gone;
            }

            base.CreateBindings(view, bindingSet);

            // The header row is bound to HeaderViewModel and the rows to ChartCards. Header
            // visibility follows ShowHeaderAndFooter one way only, so the list never writes
            // IsHeaderVisible back to the view model.
            bindingSet.BindHeaderContext(ChartsRecyclerView, vm => vm.HeaderViewModel)
                .BindItemsSource(ChartsRecyclerView, vm => vm.ChartCards)
                .BindProperty(ChartsRecyclerView, v => v.IsHeaderVisible, vm => vm.ShowHeaderAndFooter, mode: BindingMode.OneWay);

        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The list builds its rows through these creators: card rows get a
            // WorkspaceChartCardRecyclerViewHolder and the header row gets a
            // ChartsTabHeaderRecyclerViewHolder.
            ChartsRecyclerView.SetViewHolderCreator((itemView, context) => new WorkspaceChartCardRecyclerViewHolder(itemView, context));
            ChartsRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new ChartsTabHeaderRecyclerViewHolder(itemView, context));

        }

        /// <summary>
        /// Both properties call FindViewById on every access instead of caching the view.
        /// </summary>
        private DecoratedRecyclerView ChartsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.ChartsRecyclerView);

        private Main.SmallProgressBar ProgressBar => FindViewById<Main.SmallProgressBar>(Resource.Id.ProgressBar);
    }

    public class ChartsTabHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IChartsTabHeaderViewModel>
    {
        public ChartsTabHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IChartsTabHeaderViewModel>, IChartsTabHeaderViewModel> bindingSet)
        {
            // The add button's click and enabled state both come from CreateWorkspaceCommand. The
            // combo box takes its items from Workspaces and its current choice from
            // SelectedWorkspace.
            bindingSet.BindClickAndEnability(AddButton, vm => vm.CreateWorkspaceCommand)
                .BindComboBox(WorkspaceItemsSpinner, vm => vm.Workspaces, vm => vm.SelectedWorkspace);

            // Open-list rows and the closed display use different views: only the dropdown row has
            // a close button, while the selected-item view shows just the workspace id.
            WorkspaceItemsSpinner.Adapter
                .SetDropdownItemViewCreator(WorkspaceSelectorDropDownItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(WorkspaceSelectorSelectedItemView.CreateAndInitialize);
        }

        /// <summary>
        /// These lifecycle overrides keep the base behaviour and only add a log line for attach,
        /// detach and recycle.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _logger.Info("Attached to window");
        }

        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            _logger.Info("Detached from window");
        }

        public override void OnViewRecycled()
        {
            base.OnViewRecycled();

            _logger.Info("Recycled");
        }

        private ComboBox WorkspaceItemsSpinner => FindViewById<ComboBox>(Resource.Id.WorkspaceItemsSpinner);
        private ImageButton AddButton => FindViewById<ImageButton>(Resource.Id.AddButton);

        /// <summary>
        /// A single static logger, named after this holder class, is shared by all of its
        /// instances.
        /// </summary>
        private static readonly global::Core.Tools.Application.Instrumentation.Log.ILogger _logger = global::Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(nameof(ChartsTabHeaderRecyclerViewHolder));
    }

    public class WorkspaceSelectorDropDownItemView : BaseListItemView<WorkspaceSelectorDropDownItemView, IChartsWorkspaceViewModel>
    {
        /// <summary>
        /// The constructor is private, so the adapter can only get this view through
        /// CreateAndInitialize, which always calls Initialize before returning it.
        /// </summary>
        private WorkspaceSelectorDropDownItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WorkspaceSelectorDropDownItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var view = new WorkspaceSelectorDropDownItemView(layoutInflaterHolder, dataContext, parent, templateId);

            view.Initialize();

            return view;
        }

        protected override void CreateBindings(BindingDescriptionSet<WorkspaceSelectorDropDownItemView, IChartsWorkspaceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The close button is looked up once and reused by two bindings: it is visible only
            // while IsRemovable is true, and its click and enabled state come from
            // RemoveWorkspaceCommand.
            var closeButton = Content.FindViewById(Resource.Id.CloseButton);

            bindingSet.BindText(Content.FindViewById<TextView>(Resource.Id.WorkspaceIdTextView), vm => vm.WorkspaceId)
                .BindVisibility(closeButton, m => m.IsRemovable)
                .BindClickAndEnability(closeButton, vm => vm.RemoveWorkspaceCommand);
        }
    }

    public class WorkspaceSelectorSelectedItemView : BaseListItemView<WorkspaceSelectorSelectedItemView, IChartsWorkspaceViewModel>
    {
        private WorkspaceSelectorSelectedItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WorkspaceSelectorSelectedItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var view = new WorkspaceSelectorSelectedItemView(layoutInflaterHolder, dataContext, parent, templateId);

            view.Initialize();

            return view;
        }

        protected override void CreateBindings(BindingDescriptionSet<WorkspaceSelectorSelectedItemView, IChartsWorkspaceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Only the workspace id is bound here, so the closed combo box offers no remove
            // action.
            bindingSet.BindText(Content.FindViewById<TextView>(Resource.Id.WorkspaceIdTextView), vm => vm.WorkspaceId);
        }
    }


    public sealed class WorkspaceChartCardRecyclerViewHolder : BaseRecyclerViewHolder<IWorkspaceChartCardViewModel>
    {
        public WorkspaceChartCardRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IWorkspaceChartCardViewModel>, IWorkspaceChartCardViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            // The chart view gets the inner ChartViewModel.ChartViewModel, while the top buttons
            // and the double-tap use the outer ChartViewModel. The buttons and the full-screen
            // command therefore act on the object that wraps the chart.
            bindingSet.BindDataContext(ChartView, vm => vm.ChartViewModel.ChartViewModel);
            // The double-tap is bound to the whole card view, not only to the chart, so tapping
            // twice on the title also runs ShowFullScreenChartCommand.
            bindingSet.BindDoubleClick(view, vm => vm.ChartViewModel.ShowFullScreenChartCommand);
            bindingSet.BindDataContext(TopButtonsView, vm => vm.ChartViewModel);

        }

        private Chart.EmbeddedChartView ChartView => FindViewById<Chart.EmbeddedChartView>(Resource.Id.ChartView);
        private Chart.EmbeddedChartTopButtonsView TopButtonsView => FindViewById<Chart.EmbeddedChartTopButtonsView>(Resource.Id.ChartTopButtons);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
    }


}
