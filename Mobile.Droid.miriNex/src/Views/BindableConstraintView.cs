/*
 * Turns a ConstraintLayout into a self-inflating bound view. The layout is inflated into the view
 * itself the first time it is attached, and later attaches reuse it. The first attach runs
 * OnBeforeInflate, the inflation, Localize, OnLayoutReady and then the binder. Every attach then
 * calls OnLayoutAttachedToWindow and CreateControllersIfPossible, and every detach undoes these in
 * reverse order before the base detach.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A constraint layout that inflates its layout into itself when first attached and binds it to its data context.
    /// </summary>
    public abstract class BindableConstraintView<TView, TViewModel> : ConstraintLayout, IMvxBindingContextOwner
        where TView : BindableConstraintView<TView, TViewModel>
    {
        private readonly ViewBinder<TView, TViewModel> _binder;

        protected BindableConstraintView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
            BindingContext = new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null);
            // The cast needs TView to be the concrete subclass itself; any other TView throws
            // InvalidCastException here. Prebind and CreateBindings are passed as virtual methods,
            // so their overrides are the ones used.
            _binder = new ViewBinder<TView, TViewModel>((TView)this, Prebind, CreateBindings);
        }

        public IMvxBindingContext BindingContext { get; }

        public TViewModel DataContext
        {
            get => (TViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public virtual InflatePriority InflatePriority => InflatePriority.Normal;

        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;

        protected abstract int LayoutId { get; }

        /// <summary>
        /// Set only after inflation has succeeded, so a throw during inflation leaves it false and
        /// the next attach tries again.
        /// </summary>
        protected bool IsLayoutInflated { get; private set; }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (!IsLayoutInflated)
            {
                OnBeforeInflate();
                // With attachToRoot set to true, the inflated views go directly under this layout.
                LayoutInflater.From(Context).Inflate(LayoutId, this, true);
                IsLayoutInflated = true;
                Localize();
                OnLayoutReady();
                _binder.OnLayoutReady();
            }

            OnLayoutAttachedToWindow();
            CreateControllersIfPossible();
        }

        protected override void OnDetachedFromWindow()
        {
            // Controllers are disposed before the detach hook and the base call, mirroring the
            // attach order.
            DisposeControllersIfNeeded();
            OnLayoutDetachedFromWindow();
            base.OnDetachedFromWindow();
        }

        protected virtual void OnBeforeInflate()
        {
        }

        protected virtual void OnLayoutReady()
        {
        }

        protected virtual void Localize()
        {
        }

        public virtual BindMode Prebind(TViewModel viewModel) => BindMode.Immediate;

        protected virtual void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
        {
        }

        protected virtual void OnLayoutAttachedToWindow()
        {
        }

        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        protected virtual void CreateControllersIfPossible()
        {
        }

        protected virtual void DisposeControllersIfNeeded()
        {
        }
    }
}
