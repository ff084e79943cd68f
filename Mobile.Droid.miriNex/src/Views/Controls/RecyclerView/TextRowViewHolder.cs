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
    /// names for its items; a part that is not named stays hidden. Where the list names a tap, a tap on
    /// the row runs it (a group's row opens or closes the group).
    /// </summary>
    public sealed class TextRowViewHolder<TItem> : BaseRecyclerViewHolder<TItem>
    {
        private readonly Expression<Func<TItem, object>> _title;
        private readonly Expression<Func<TItem, object>> _value;
        private readonly Expression<Func<TItem, IMobileCommand>> _command;
        private readonly Expression<Func<TItem, IMobileCommand>> _tap;

        public TextRowViewHolder(View view, IMvxAndroidBindingContext context, Expression<Func<TItem, object>> title,
            Expression<Func<TItem, object>> value = null, Expression<Func<TItem, IMobileCommand>> command = null, string buttonText = null,
            Expression<Func<TItem, IMobileCommand>> tap = null)
            : base(view, context)
        {
            _title = title;
            _value = value;
            _command = command;
            _tap = tap;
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
            if (IsPath(_value))
            {
                bindingSet.BindOneWay(ValueTextView, (v, text) => v.Text = text?.ToString(), _value);
            }
            else if (_value != null)
            {
                // A value made of several of the item's figures is read from the item when it is bound.
                var read = _value.Compile();
                bindingSet.BindOneWay(ValueTextView, (v, item) => v.Text = item == null ? null : read(item)?.ToString(), vm => vm);
            }

            if (_command != null)
            {
                bindingSet.BindClickAndEnability(Button, _command);
            }

            if (_tap != null)
            {
                bindingSet.BindClick(view, _tap);
            }
        }

        /// <summary>Whether the value is a chain of the item's properties (vm => vm.A.B), which the binding follows.</summary>
        private static bool IsPath(LambdaExpression value)
        {
            var body = value?.Body;
            while (body is MemberExpression || body is UnaryExpression { NodeType: ExpressionType.Convert })
            {
                body = body is MemberExpression member ? member.Expression : ((UnaryExpression)body).Operand;
            }

            return body is ParameterExpression;
        }
    }

    /// <summary>A row of one view that binds the item itself (a drawing style sheet's swatch): the item is its data context.</summary>
    public sealed class DataContextRowViewHolder<TItem> : BaseRecyclerViewHolder<TItem>
    {
        public DataContextRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<TItem>, TItem> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindDataContext((IMvxBindingContextOwner)view, vm => vm);
        }
    }

    /// <summary>
    /// Plain rows for a list of items of several kinds: the first row kind whose item type the item has. A kind may have
    /// a row of its own layout and view holder (a field to edit).
    /// </summary>
    public sealed class TextRowTemplateSelector : IViewHolderTemplateSelector
    {
        private readonly List<(Type Kind, int LayoutId, Func<View, IMvxAndroidBindingContext, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder> Create)> _rows =
            new List<(Type, int, Func<View, IMvxAndroidBindingContext, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder>)>();

        public int ItemTemplateId { get; set; } = Resource.Layout.text_row;

        public TextRowTemplateSelector Row<TItem>(Expression<Func<TItem, object>> title, Expression<Func<TItem, object>> value = null,
            Expression<Func<TItem, IMobileCommand>> command = null, string buttonText = null, Expression<Func<TItem, IMobileCommand>> tap = null)
        {
            _rows.Add((typeof(TItem), 0, (view, context) => new TextRowViewHolder<TItem>(view, context, title, value, command, buttonText, tap)));
            return this;
        }

        public TextRowTemplateSelector Row<TItem>(int layoutId, Func<View, IMvxAndroidBindingContext, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder> create)
        {
            _rows.Add((typeof(TItem), layoutId, create));
            return this;
        }

        public int GetItemViewType(object forItemObject) => _rows.FindIndex(row => row.Kind.IsInstanceOfType(forItemObject));

        public int GetItemLayoutId(int fromViewType) => _rows[fromViewType].LayoutId == 0 ? ItemTemplateId : _rows[fromViewType].LayoutId;

        public AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
            _rows[viewType].Create(itemView, context);
    }
}
