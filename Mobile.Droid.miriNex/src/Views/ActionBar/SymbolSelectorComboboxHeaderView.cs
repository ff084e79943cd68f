/*
 * Builds the view holder for the symbol selector combo box header, showing the item view model's
 * Title in a TextView that is looked up by id inside the inflated content.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.Droid.miriNex.Views.ActionBar
{
    public class SymbolSelectorComboboxHeaderView : BaseListItemView<SymbolSelectorComboboxHeaderView, ISymbolSelectorItemViewModel>
    {
        /// <summary>
        /// The constructor is private, so instances come only from CreateAndInitialize, which calls
        /// Initialize before handing the holder out.
        /// </summary>
        private SymbolSelectorComboboxHeaderView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Unlike the item view, the TextView is a child of Content, found by
        /// symbol_selector_combobox_content, so the header template must contain that id.
        /// </summary>
        private TextView SymbolSelectorComboboxContent => Content.FindViewById<TextView>(Resource.Id.symbol_selector_combobox_content);

        public static SymbolSelectorComboboxHeaderView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var viewHolder = new SymbolSelectorComboboxHeaderView(layoutInflaterHolder, dataContext, parent, templateId);
            viewHolder.Initialize();
            return viewHolder;
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolSelectorComboboxHeaderView, ISymbolSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindText(SymbolSelectorComboboxContent, vm => vm.Title);
        }
    }
}
