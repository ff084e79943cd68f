/*
 * A RecyclerView base that gives itself a LinearLayoutManager and sends items, header data, header
 * visibility, view holder creators and the template selector straight on to a
 * DecoratedRecyclerViewAdapter. Every pass-through member reads Adapter, so an adapter of that
 * type must be set before any of them is used.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>A vertical list whose rows come from a DecoratedRecyclerViewAdapter.</summary>
    public abstract class DecoratedRecyclerViewBase : AndroidX.RecyclerView.Widget.RecyclerView
    {
        protected DecoratedRecyclerViewBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Set in the constructor, so every subclass has a layout manager before any adapter is
            // attached. A LinearLayoutManager built from only a context lays rows out vertically.
            SetLayoutManager(new LinearLayoutManager(context));
        }

        public DecoratedRecyclerViewAdapter Adapter
        {
            // Casts whatever adapter the base holds, so an adapter of another type throws
            // InvalidCastException. With no adapter this gives null, and the pass-through members
            // below then throw NullReferenceException.
            get => (DecoratedRecyclerViewAdapter)GetAdapter();
            set => SetAdapter(value);
        }

        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public object HeaderDataContext
        {
            get => Adapter.HeaderDataContext;
            set => Adapter.HeaderDataContext = value;
        }

        public bool IsHeaderVisible
        {
            get => Adapter.IsHeaderVisible;
            set => Adapter.IsHeaderVisible = value;
        }

        public void SetViewHolderCreator(Func<View, IMvxAndroidBindingContext, ViewHolder> creator) => Adapter.SetViewHolderCreator(creator);

        public void SetHeaderViewHolderCreator(Func<View, IMvxAndroidBindingContext, ViewHolder> creator) => Adapter.SetHeaderViewHolderCreator(creator);

        public void SetItemTemplateSelector(IMvxTemplateSelector templateSelector) => Adapter.ItemTemplateSelector = templateSelector;
    }
}
