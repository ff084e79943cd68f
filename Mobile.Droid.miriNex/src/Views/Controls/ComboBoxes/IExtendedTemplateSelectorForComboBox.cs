/*
 * Lets a combo box choose a view type, a layout and a view creator for each drop-down item, and
 * build the separate view that shows the selected item.
 */
using System;
using Android.Views;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>Makes the drop-down rows and the selected-item view of a combo box.</summary>
    public interface IExtendedTemplateSelectorForComboBox
    {
        int GetItemViewType(object forItemObject);

        int GetItemLayoutId(int fromViewType);

        bool IsClickable(object item);

        Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int itemViewType);

        /// <summary>
        /// ComboBoxTemplateSelector builds this view with its selected-item layout and initializes
        /// it before returning it.
        /// </summary>
        BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent);
    }
}
