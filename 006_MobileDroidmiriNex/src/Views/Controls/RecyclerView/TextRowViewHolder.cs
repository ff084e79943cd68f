using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// A plain list row (layout text_row): a title, a value and a button, each bound to what the list
    /// names for its items; a part that is not named stays hidden.
    /// </summary>
    public sealed class TextRowViewHolder<TItem> : BaseRecyclerViewHolder<TItem>
    {
        private readonly Expression<Func<TItem, object>> _title;
        private readonly Expression<Func<TItem, object>> _value;
        private readonly Expression<Func<TItem, IMobileCommand>> _command;

        public TextRowViewHolder(View view, IMvxAndroidBindingContext context, Expression<Func<TItem, object>> title,
            Expression<Func<TItem, object>> value = null, Expression<Func<TItem, IMobileCommand>> command = null, string buttonText = null)
            : base(view, context)
        {
            _title = title;
            _value = value;
            _command = command;
            ValueTextView.Visibility = value == null ? ViewStates.Gone : ViewStates.Visible;
            Button.Visibility = command == null ? ViewStates.Gone : ViewStates.Visible;
            Button.Text = buttonText;
        }

        /// <summary>Makes the rows of a list with the text_row layout.</summary>
        public static void Use(DecoratedRecyclerViewBase list, Expression<Func<TItem, object>> title, Expression<Func<TItem, object>> value = null,
            Expression<Func<TItem, IMobileCommand>> command = null, string buttonText = null)
        {
            list.SetItemTemplateSelector(new MvxDefaultTemplateSelector(Resource.Layout.text_row));
            list.SetViewHolderCreator((view, context) => new TextRowViewHolder<TItem>(view, context, title, value, command, buttonText));
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TextRow_Title);
        private TextView ValueTextView => FindViewById<TextView>(Resource.Id.TextRow_Value);
        private Button Button => FindViewById<Button>(Resource.Id.TextRow_Button);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<TItem>, TItem> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // A title that does not read the item (a group's caption) is set once.
            if (_title.Body is MemberExpression { Expression: null } || _title.Body is UnaryExpression { Operand: MemberExpression { Expression: null } })
            {
                TitleTextView.Text = _title.Compile()(default)?.ToString();
            }
            else
            {
                bindingSet.BindOneWay(TitleTextView, (v, text) => v.Text = text?.ToString(), _title);
            }
            if (_value != null)
            {
                bindingSet.BindOneWay(ValueTextView, (v, text) => v.Text = text?.ToString(), _value);
            }

            if (_command != null)
            {
                bindingSet.BindClickAndEnability(Button, _command);
            }
        }
    }

    /// <summary>Plain rows for a list of items of several kinds: the first row kind whose item type the item has.</summary>
    public sealed class TextRowTemplateSelector : IViewHolderTemplateSelector
    {
        private readonly List<(Type Kind, Func<View, IMvxAndroidBindingContext, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder> Create)> _rows =
            new List<(Type, Func<View, IMvxAndroidBindingContext, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder>)>();

        public int ItemTemplateId { get; set; } = Resource.Layout.text_row;

        public TextRowTemplateSelector Row<TItem>(Expression<Func<TItem, object>> title, Expression<Func<TItem, object>> value = null,
            Expression<Func<TItem, IMobileCommand>> command = null, string buttonText = null)
        {
            _rows.Add((typeof(TItem), (view, context) => new TextRowViewHolder<TItem>(view, context, title, value, command, buttonText)));
            return this;
        }

        public int GetItemViewType(object forItemObject) => _rows.FindIndex(row => row.Kind.IsInstanceOfType(forItemObject));

        public int GetItemLayoutId(int fromViewType) => ItemTemplateId;

        public AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
            _rows[viewType].Create(itemView, context);
    }
}
