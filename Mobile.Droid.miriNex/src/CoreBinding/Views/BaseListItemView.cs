/*
 * A base for list item views whose bindings come from an overridden CreateBindings. The
 * constructor hands the binder the item itself and that method, and Initialize localizes the item
 * before calling the binder's OnLayoutReady.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    public abstract class BaseListItemView<TView, TViewModel> : BaseListItemView where TView : BaseListItemView<TView, TViewModel>
    {
        private readonly ViewBinder<TView, TViewModel> _binder;

        protected BaseListItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
            // The cast succeeds only when a derived class names itself as TView. Any other TView
            // throws InvalidCastException here.
            _binder = new ViewBinder<TView, TViewModel>((TView)this, viewModel => BindMode.Immediate, CreateBindings);
        }

        public override void Initialize()
        {
            Localize();
            _binder.OnLayoutReady();
        }

        protected virtual void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
        {
        }
    }
}
