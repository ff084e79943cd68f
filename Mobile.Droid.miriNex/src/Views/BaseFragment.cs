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
    /// A screen: inflates its layout when its view is created, binds it to the view model in its data
    /// context and drops the bindings with the view.
    /// </summary>
    public abstract class BaseFragment<TViewModel> : Fragment, IMvxBindingContextOwner, IFragmentWithDataContext
    {
        private readonly MvxAndroidBindingContext _bindingContext = new MvxAndroidBindingContext(null, null);
        private ViewBinder<BaseFragment<TViewModel>, TViewModel> _binder;

        public IMvxBindingContext BindingContext => _bindingContext;

        public TViewModel DataContext
        {
            get => (TViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        object IFragmentWithDataContext.DataContext => DataContext;

        public virtual InflatePriority InflatePriority => InflatePriority.Normal;

        protected abstract int LayoutId { get; }

        /// <summary>Whether the fragment's view is there, from its creation to its destruction.</summary>
        protected bool IsLayoutInflated { get; private set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(LayoutId, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            IsLayoutInflated = true;
            OnLayoutCreated();
            Localize(view);
            _binder ??= new ViewBinder<BaseFragment<TViewModel>, TViewModel>(this, Prebind, set => CreateBindings(View, set));
            _binder.OnLayoutReady();
        }

        public override void OnResume()
        {
            base.OnResume();
            OnLayoutResume();
        }

        public override void OnDestroyView()
        {
            OnLayoutDestroy();
            IsLayoutInflated = false;
            _binder?.Unbind();
            base.OnDestroyView();
        }

        public virtual BindMode Prebind(TViewModel viewModel) => BindMode.Immediate;

        protected T FindViewById<T>(int id) where T : View => View?.FindViewById<T>(id);

        protected virtual void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void OnLayoutCreated()
        {
        }

        protected virtual void Localize(View view)
        {
        }

        protected virtual void OnLayoutResume()
        {
        }

        protected virtual void OnLayoutDestroy()
        {
        }
    }

    /// <summary>A fragment shown as a page of a tabbed screen.</summary>
    public abstract class TabFragment<TViewModel> : BaseFragment<TViewModel>
    {
    }

    /// <summary>
    /// A fragment that fills the screen: a back stack screen whose data context is the view model of its
    /// back stack item, set on the UI thread once the item has created it.
    /// </summary>
    public abstract class BaseFullScreenFragment<TViewModel> : BaseFragment<TViewModel>, IBackStackView
    {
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
            BackStackItem.ViewModelCreated -= OnViewModelCreated;
            RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => DataContext = (TViewModel)BackStackItem.ViewModel);
        }
    }
}
