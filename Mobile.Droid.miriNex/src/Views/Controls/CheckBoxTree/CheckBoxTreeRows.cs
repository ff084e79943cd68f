using System.Collections;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    /// <summary>
    /// The rows of a check-box tree: a group with settings and a symbol alias item in their own views, a group as a check
    /// box over the list of its items, any other node as a check box.
    /// </summary>
    public sealed class CheckBoxTreeTemplateSelector : IViewHolderTemplateSelector
    {
        private const int SettingsGroupType = 0;
        private const int AliasType = 1;
        internal const int GroupType = 2;
        internal const int SimpleItemType = 3;
        private const int CheckBoxType = 4;

        /// <summary>Shows a check-box tree's nodes in the list.</summary>
        public static void Use(DecoratedRecyclerViewBase list) => list.SetItemTemplateSelector(new CheckBoxTreeTemplateSelector());

        public int GetItemViewType(object forItemObject) => forItemObject switch
        {
            ICheckBoxTreeGroupWithSettingsViewModel => SettingsGroupType,
            IAliasCheckBoxTreeItemViewModel => AliasType,
            ICheckBoxTreeGroupViewModel => GroupType,
            ISimpleCheckBoxTreeItemViewModel => SimpleItemType,
            _ => CheckBoxType
        };

        public int ItemTemplateId { get; set; } = Resource.Layout.check_box_row;

        public int GetItemLayoutId(int fromViewType) => fromViewType switch
        {
            SettingsGroupType => Resource.Layout.check_box_tree_settings_row,
            AliasType => Resource.Layout.check_box_tree_alias_row,
            _ => ItemTemplateId
        };

        public AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
            viewType >= GroupType ? new CheckBoxRowViewHolder(itemView, context, viewType) : new BindableViewHolder(itemView);
    }

    /// <summary>A row whose view binds itself: the row's item is the view's data context.</summary>
    public sealed class BindableViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxBindingContextOwner
    {
        public BindableViewHolder(View itemView) : base(itemView)
        {
        }

        public IMvxBindingContext BindingContext => ((IMvxBindingContextOwner)ItemView).BindingContext;
    }

    /// <summary>A node as a check box (a group's box shows checked only when all its items are); a group lists its items below.</summary>
    public sealed class CheckBoxRowViewHolder : BaseRecyclerViewHolder<ICheckBoxTreeViewModel>
    {
        private readonly int _viewType;

        public CheckBoxRowViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) : base(itemView, context)
        {
            _viewType = viewType;
            CheckBoxTreeTemplateSelector.Use(Items);
        }

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.CheckBoxRow_CheckBox);
        private DecoratedRecyclerView Items => FindViewById<DecoratedRecyclerView>(Resource.Id.CheckBoxRow_Items);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ICheckBoxTreeViewModel>, ICheckBoxTreeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(CheckBox, vm => vm.Title)
                      .BindClickAndEnability(CheckBox, vm => vm.ToggleIsCheckedCommand);
            if (_viewType == CheckBoxTreeTemplateSelector.GroupType)
            {
                bindingSet.BindOneWay(CheckBox, (v, value) => v.Checked = value == true, vm => ((ICheckBoxTreeGroupViewModel)vm).IsChecked);
            }
            else if (_viewType == CheckBoxTreeTemplateSelector.SimpleItemType)
            {
                bindingSet.BindOneWay(CheckBox, (v, value) => v.Checked = value, vm => ((ISimpleCheckBoxTreeItemViewModel)vm).IsChecked);
            }

            bindingSet.BindOneWayNullifyOnDispose(Items, (v, node) => v.ItemsSource = (node as BlotterFilterGroupViewModel)?.Items as IEnumerable, vm => vm);
        }
    }
}
