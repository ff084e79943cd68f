using System;
using Android.OS;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// Binds a view to its view model once both are there: the layout is ready and the data context is
    /// set. The bindings then follow later data contexts through the binding context.
    /// </summary>
    internal sealed class ViewBinder<TOwner, TViewModel> where TOwner : class, IMvxBindingContextOwner
    {
        private readonly TOwner _owner;
        private readonly Func<TViewModel, BindMode> _prebind;
        private readonly Action<BindingDescriptionSet<TOwner, TViewModel>> _createBindings;
        private bool _layoutReady;
        private bool _bound;

        public ViewBinder(TOwner owner, Func<TViewModel, BindMode> prebind, Action<BindingDescriptionSet<TOwner, TViewModel>> createBindings)
        {
            _owner = owner;
            _prebind = prebind;
            _createBindings = createBindings;
            owner.BindingContext.DataContextChanged += (sender, args) => TryBind();
        }

        public void OnLayoutReady()
        {
            _layoutReady = true;
            TryBind();
        }

        /// <summary>Drops the bindings; they are made again when the layout is ready next time.</summary>
        public void Unbind()
        {
            _layoutReady = false;
            _bound = false;
            _owner.BindingContext.ClearAllBindings();
        }

        private void TryBind()
        {
            if (_bound || !_layoutReady || !(_owner.BindingContext.DataContext is TViewModel viewModel))
            {
                return;
            }

            _bound = true;
            if (_prebind(viewModel) == BindMode.Delayed)
            {
                new Handler(Looper.MainLooper).Post(() =>
                {
                    if (_bound)
                    {
                        Apply();
                    }
                });
                return;
            }

            Apply();
        }

        private void Apply()
        {
            var bindingSet = new BindingDescriptionSet<TOwner, TViewModel>(_owner);
            _createBindings(bindingSet);
            bindingSet.Apply();
        }
    }
}
