/*
 * A combo box row that binds its whole data context to one TextView. The text comes from a
 * function passed in by the adapter helpers, so the same row class serves any item type.
 */
using System;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>A combo box row that shows its item as one line of text.</summary>
    public sealed class PlainTextItemView : BaseListItemView<PlainTextItemView, object>
    {
        private readonly Func<object, string> _toText;

        public PlainTextItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Func<object, string> toText)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
            _toText = toText;
        }

        protected override void CreateBindings(BindingDescriptionSet<PlainTextItemView, object> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The bound value is the item itself, so the text is recomputed from _toText whenever
            // the row gets a new data context.
            bindingSet.BindOneWay(Content.FindViewById<TextView>(Resource.Id.ComboBoxItemTextView), (view, item) => view.Text = _toText(item), item => item);
        }
    }
}
