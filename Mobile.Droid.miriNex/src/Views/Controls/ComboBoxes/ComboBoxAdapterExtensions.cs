/*
 * Fluent helpers that configure a ComboBoxWithMultipleLayoutsAdapter through its
 * ComboBoxTemplateSelector. Selector creates and attaches that selector the first time a helper
 * needs it. The plain-text helpers give the drop-down rows and the selected item the same text
 * layout and the same row factory; the two creator setters replace only one factory each. Each
 * helper returns the adapter, so calls can be chained.
 */
using System;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>Sets how a combo box shows its rows and its selected item.</summary>
    public static class ComboBoxAdapterExtensions
    {
        public static ComboBoxWithMultipleLayoutsAdapter SetPlainTextItemView(this ComboBoxWithMultipleLayoutsAdapter adapter, IValueConverter toText)
        {
            // The converter gets a null parameter, and its result is cast to string, so it must
            // return a string or null.
            return adapter.SetPlainTextItemView<object>(item => (string)toText.Convert(item, null));
        }

        public static ComboBoxWithMultipleLayoutsAdapter SetPlainTextItemView<TItem>(this ComboBoxWithMultipleLayoutsAdapter adapter, Func<TItem, string> toText)
        {
            BaseListItemView Create(IMvxLayoutInflaterHolder holder, object dataContext, ViewGroup parent, int templateId) =>
                new PlainTextItemView(holder, dataContext, parent, templateId, item => item is TItem typed ? toText(typed) : null);

            var selector = Selector(adapter);
            selector.DropDownItemLayoutId = Resource.Layout.combobox_text_item;
            selector.SelectedItemLayoutId = Resource.Layout.combobox_text_item;
            selector.DropDownItemViewCreator = Create;
            selector.SelectedItemViewCreator = Create;
            return adapter;
        }

        public static ComboBoxWithMultipleLayoutsAdapter SetDropdownItemViewCreator(this ComboBoxWithMultipleLayoutsAdapter adapter,
            Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> creator)
        {
            Selector(adapter).DropDownItemViewCreator = creator;
            return adapter;
        }

        public static ComboBoxWithMultipleLayoutsAdapter SetSelectedItemViewCreator(this ComboBoxWithMultipleLayoutsAdapter adapter,
            Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> creator)
        {
            Selector(adapter).SelectedItemViewCreator = creator;
            return adapter;
        }

        private static ComboBoxTemplateSelector Selector(ComboBoxWithMultipleLayoutsAdapter adapter)
        {
            // An existing selector of any other type is replaced, and its settings are lost.
            if (!(adapter.ItemTemplateSelector is ComboBoxTemplateSelector selector))
            {
                selector = new ComboBoxTemplateSelector();
                adapter.ItemTemplateSelector = selector;
            }

            return selector;
        }
    }
}
