/*
 * Gives a RecyclerView row a binding context supplied by whoever creates it, and wires its item
 * view through a ViewBinder in the constructor. The data context is set from outside for each item
 * and cleared on recycle, so a pooled holder does not keep its last item.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A list row: its item view is bound to the item in its binding context, which the adapter sets.
    /// </summary>
    public abstract class BaseRecyclerViewHolder<TViewModel> : RecyclerView.ViewHolder, IMvxBindingContextOwner
    {
        /// <summary>
        /// The hooks run from the base constructor in this order: OnLayoutCreated, then Localize,
        /// then the binder's OnLayoutReady. Overrides therefore run before any subclass constructor
        /// body and must not rely on fields that body sets.
        /// </summary>
        protected BaseRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
        {
            BindingContext = context;
            var binder = new ViewBinder<BaseRecyclerViewHolder<TViewModel>, TViewModel>(this, Prebind, set => CreateBindings(ItemView, set));
            OnLayoutCreated();
            Localize();
            binder.OnLayoutReady();
        }

        public IMvxBindingContext BindingContext { get; }

        public TViewModel DataContext
        {
            get => (TViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public virtual InflatePriority InflatePriority => InflatePriority.Normal;

        protected T FindViewById<T>(int id) where T : View => ItemView.FindViewById<T>(id);

        public virtual BindMode Prebind(TViewModel viewModel) => BindMode.Immediate;

        protected virtual void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void OnLayoutCreated()
        {
        }

        protected virtual void Localize()
        {
        }

        public virtual void OnAttachedToWindow()
        {
        }

        public virtual void OnDetachedFromWindow()
        {
        }

        /// <summary>The row goes back to the pool: it lets go of its item.</summary>
        public virtual void OnViewRecycled()
        {
            // For a reference type this is null, which releases the item until the next one is
            // bound.
            DataContext = default;
        }
    }
}
