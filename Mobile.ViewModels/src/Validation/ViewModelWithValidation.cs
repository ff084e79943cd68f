/*
 * Base view model that keeps its validation state in thread-safe fields and updates it through a
 * ValidationAdapter. Each raised property change queues a notice to the adapter, at low priority
 * on the main thread; when the adapter reports a relevant change, UpdateErrors stores new Errors,
 * recomputes HasErrors from them and then raises ErrorsChanged. Construction and disposal must run
 * on the main thread, and disposal cancels any queued work.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Validation
{
    public abstract class ViewModelWithValidation : Base.ViewModel, IViewModelWithValidation
    {
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// Cancelled in Dispose so queued invalidations and the initial load do not run afterwards.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly IMobileThreadSafeField<IErrors> _errors;
        private readonly IMobileThreadSafeField<bool> _hasErrors;
        private readonly IMobileThreadSafeField<bool> _isRefreshing;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IValidationAdapterFactory _validationAdapterFactory;
        private readonly ValidationMode _validationMode;
        private IValidationAdapter _validationAdapter;

        protected ViewModelWithValidation(
            IAbstractValidator validator, 
            IValidationAdapterFactory validationAdapterFactory, 
            ValidationMode validationMode = ValidationMode.OnPropertyChanged)
        {
            ThreadAssert.IsMain();
            _validationAdapterFactory = validationAdapterFactory;
            _validationMode = validationMode;
            _errors = MobileThreadSafeFields.CreateMutable<IErrors>(this);
            _hasErrors = MobileThreadSafeFields.CreateMutable<bool>(this);
            _mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            _isRefreshing = MobileThreadSafeFields.CreateMutable<bool>(this);
            // Runs last because it uses the adapter factory, the mode and the dispatcher set
            // above.
            SetValidator(validator);
        }

        public bool HasErrors
        {
            get => _hasErrors.Get();
            private set => _hasErrors.Set(value, nameof(HasErrors));
        }

        public bool IsRefreshingErrors
        {
            get => _isRefreshing.Get();
            private set => _isRefreshing.Set(value, nameof(IsRefreshingErrors));
        }

        public IErrors Errors
        {
            get => _errors.Get();
            private set => _errors.Set(value, nameof(Errors));
        }

        public event Action ErrorsChanged;


        public void RefreshErrors()
        {
            // The start hook runs first, where a parent refreshes its children. Then every
            // property is marked changed, except in OnExactPropertyChanged mode, and the cached
            // list is dropped, so the update reads fresh results.
            OnRefreshErrorsStart();
            InvalidateAllErrors();
            _validationAdapter.InvalidateErrors();
            UpdateErrors();
            OnRefreshErrorsEnd();
        }

        protected virtual void OnRefreshErrorsStart()
        {
            IsRefreshingErrors = true;
        }

        protected virtual void OnRefreshErrorsEnd()
        {
            IsRefreshingErrors = false;
        }

        protected void SetValidator(IAbstractValidator validator)
        {
            if (_validationAdapter != null)
            {
                // The previous adapter is detached and disposed before its replacement, so it
                // stops raising ErrorsChanged here.
                _validationAdapter.ErrorsChanged -= OnErrorChanged;
                _validationAdapter.Dispose();
            }
            _validationAdapter = _validationAdapterFactory.Create(validator, this, _validationMode);
            _validationAdapter.ErrorsChanged += OnErrorChanged;
            // Errors starts empty, never null, until the first update.
            Errors = Validation.Errors.Empty();

            if (_validationMode == ValidationMode.Always)
            {
                // Only Always mode computes errors up front, since it reports every property
                // without waiting for changes; the work is queued rather than run inside the
                // constructor.
                _mainThreadDispatcher.ExecuteAsync(InitializeErrors,DispatcherPriority.Low, _cancellationToken);
            }
        }

        private void OnErrorChanged()
        {
            InitializeErrors();
        }

        private void InitializeErrors()
        {
            UpdateErrors();
        }

        protected virtual bool CalculateHasErrors()
        {
            return Errors.HasAny;
        }

        protected virtual void OnErrorsChanged()
        {
            ErrorsChanged.Raise();
        }

        protected void UpdateErrors()
        {
            // Errors must be set before HasErrors, which reads it, and ErrorsChanged comes last so
            // listeners such as a parent see both values updated.
            Errors = GetErrors();
            UpdateHasErrors();
            OnErrorsChanged();
        }

        protected virtual IErrors GetErrors()
        {
            return _validationAdapter.GetErrors();
        }

        private void UpdateHasErrors()
        {
            HasErrors = CalculateHasErrors();
        }

        protected override void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            var propertyName = changedArgs.PropertyName;

            // Listeners hear the property change first; validation follows later through the
            // dispatcher.
            base.RaisePropertyChanged(changedArgs);

            OnPropertyChange(propertyName);
        }

        private void OnPropertyChange(string propertyName = null)
        {
            // Each change is validated in its own low-priority dispatcher item, not inside the
            // property setter.
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                InvalidateErrorsForProperty(propertyName);
            }, DispatcherPriority.Low, _cancellationToken);
        }

        private void InvalidateAllErrors()
        {
            // A null name means all properties to the adapter.
            InvalidateErrorsForProperty(null);
        }

        private void InvalidateErrorsForProperty(string propertyName)
        {
            // The adapter must clear its cache and record the change before it raises
            // ErrorsChanged, which leads to UpdateErrors reading the errors.
            _validationAdapter.OnBeforePropertyChanged(propertyName);
            _validationAdapter.OnAfterPropertyChanged(propertyName);
        }

        protected override void RaiseAllPropertiesChanged()
        {
            base.RaiseAllPropertiesChanged();
            // No name is passed, which the adapter treats as a change to every property.
            OnPropertyChange();
        }
        
        public virtual void Dispose()
        {
            ThreadAssert.IsMain();
            _validationAdapter.ErrorsChanged -= OnErrorChanged;
            _validationAdapter.Dispose();
            // Cancelling here stops queued validation from touching the fields disposed below.
            _cancellationTokenSource.CancelAndDispose();
            _errors.Dispose();
            _hasErrors.Dispose();
            _isRefreshing.Dispose();
        }
    }
}
