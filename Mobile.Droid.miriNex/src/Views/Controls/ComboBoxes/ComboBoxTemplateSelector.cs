using System;
using Android.Views;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// One kind of row for every item: the drop-down rows and the selected item are made by their
    /// creators from their layouts; every item can be picked.
    /// </summary>
    public class ComboBoxTemplateSelector : IExtendedTemplateSelectorForComboBox
    {
        public int DropDownItemLayoutId { get; set; }

        public int SelectedItemLayoutId { get; set; }

        public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> DropDownItemViewCreator { get; set; }

        public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> SelectedItemViewCreator { get; set; }

        public int GetItemViewType(object forItemObject) => 0;

        public int GetItemLayoutId(int fromViewType) => DropDownItemLayoutId;

        public bool IsClickable(object item) => true;

        public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int itemViewType) => DropDownItemViewCreator;

        public BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
        {
            var view = SelectedItemViewCreator(layoutInflaterHolder, dataContext, parent, SelectedItemLayoutId);
            view.Initialize();
            return view;
        }
    }
}
