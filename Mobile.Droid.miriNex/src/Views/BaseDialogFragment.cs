/*
 * Binds a dialog to the view model held by its back stack item. Initialize must be called once
 * BackStackItem is set. It takes the view model at once if it already exists, or else waits for
 * ViewModelCreated and then sets DataContext on the UI thread. From there the view lifecycle takes
 * over: OnCreateView inflates LayoutId, OnViewCreated localizes and tells the binder the layout is
 * ready, and OnDestroyView unbinds. The binding context and binder belong to the fragment rather
 * than to its view, so they outlive a view that is destroyed and recreated.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Core.Binding.BindingContext;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A dialog bound to its view model, as BaseFragment is: a back stack view shown over the screen below it,
    /// whose data context is set as BaseFullScreenFragment's is.
    /// </summary>
    public abstract class BaseDialogFragment<TViewModel> : DialogFragment, IMvxBindingContextOwner, IFragmentWithDataContext, IBackStackView
    {
        /// <summary>
        /// Held for the fragment's whole lifetime, so DataContext keeps its value while the view is
        /// destroyed and recreated.
        /// </summary>
        private readonly MvxAndroidBindingContext _bindingContext = new MvxAndroidBindingContext(null, null);
        private ViewBinder<BaseDialogFragment<TViewModel>, TViewModel> _binder;

        public IMvxBindingContext BindingContext => _bindingContext;

        public TViewModel DataContext
        {
            // Throws InvalidCastException if the context holds an object that is not a TViewModel.
            get => (TViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        object IFragmentWithDataContext.DataContext => DataContext;

        public IBackStackItem BackStackItem { get; set; }

        public void Initialize()
        {
            if (BackStackItem.ViewModel != null)
            {
                DataContext = (TViewModel)BackStackItem.ViewModel;
                return;
            }

            BackStackItem.ViewModelCreated += OnViewModelCreated;
        }

        private void OnViewModelCreated()
        {
            // Unsubscribing first means the handler runs at most once for each subscription.
            BackStackItem.ViewModelCreated -= OnViewModelCreated;
            // Posting through the UI thread dispatcher keeps binding updates on the UI thread,
            // whatever thread raised the event.
            RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => DataContext = (TViewModel)BackStackItem.ViewModel);
        }

        protected abstract int LayoutId { get; }

        /// <summary>Whether a touch outside the dialog closes it.</summary>
        protected virtual bool IsTouchOutsideCancelable { get; } = false;

        public event EventHandler TouchedOutside;

        /// <summary>A touch landed outside the dialog.</summary>
        public void OnTouchedOutside()
        {
            if (IsTouchOutsideCancelable)
            {
                TouchedOutside?.Invoke(this, EventArgs.Empty);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // DialogFragment's Cancelable also governs cancelling with the back key, so this one
            // flag decides both.
            Cancelable = IsTouchOutsideCancelable;
            return inflater.Inflate(LayoutId, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            Localize(view);
            // Made once and reused for later views. The lambda reads View when it runs, so
            // bindings always target the current view.
            _binder ??= new ViewBinder<BaseDialogFragment<TViewModel>, TViewModel>(this, Prebind, set => CreateBindings(View, set));
            _binder.OnLayoutReady();
        }

        public override void OnDestroyView()
        {
            // Null if OnViewCreated never ran.
            _binder?.Unbind();
            base.OnDestroyView();
        }

        public virtual BindMode Prebind(TViewModel viewModel) => BindMode.Immediate;

        protected T FindViewById<T>(int id) where T : View => View?.FindViewById<T>(id);

        protected virtual void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize(View view)
        {
        }
    }
}
