/*
 * Builds the view holder for each symbol selector entry, binding the Title text and dimming
 * entries whose IsEnabled is false.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.Droid.miriNex.Views.ActionBar
{
    public sealed class SymbolSelectorComboboxItemView : BaseListItemView<SymbolSelectorComboboxItemView,ISymbolSelectorItemViewModel>
    {
        /// <summary>
        /// The constructor is private, so callers must go through CreateAndInitialize, which runs
        /// Initialize before returning the holder.
        /// </summary>
        private SymbolSelectorComboboxItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static SymbolSelectorComboboxItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var viewHolder = new SymbolSelectorComboboxItemView(layoutInflaterHolder, dataContext, parent, templateId);
            viewHolder.Initialize();
            return viewHolder;
        }

        /// <summary>
        /// Content is cast with as, so the template's root view must itself be a TextView for both
        /// bindings to have a target.
        /// </summary>
        private TextView SymbolSelectorComboboxItemContent => Content as TextView;

        protected override void CreateBindings(BindingDescriptionSet<SymbolSelectorComboboxItemView, ISymbolSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet
                .BindText(SymbolSelectorComboboxItemContent, vm => vm.Title)
                .BindOneWay(SymbolSelectorComboboxItemContent, (v, value) => v.Alpha = value ? 1f : 0.3f, vm => vm.IsEnabled);
        }

        public int DoNotMoveRegion => 0;
    }
}
