/*
 * Wraps an ILoadingStatusProvider's loading flag as a bindable IsLoading property, and repeats the
 * provider's change as its own IsLoadingChanged event. A calculated field caches the flag and
 * reads the provider through a lambda on each refresh.
 */
using System;
using System.ComponentModel;
using Core.Container.Attributes;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Core.Container;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Controls.Progress
{
    [Export(InstanceKind.Factory, typeof(ILoadingStatusViewModel))]
    public class LoadingStatusViewModel : ViewModel, ILoadingStatusViewModel, INotifyPropertyChanged, IDisposable
    {
        private readonly ICalculatedField<bool> _isLoading;
        private readonly ILoadingStatusProvider _loadingStatusProvider;

        public LoadingStatusViewModel(ILoadingStatusProvider loadingStatusProvider)
        {
            _loadingStatusProvider = loadingStatusProvider;
            _loadingStatusProvider.IsLoadingChanged += OnIsLoadingChanged;

            _isLoading = CalculatedFields.CreateCalculatedField(this, nameof(IsLoading), () => _loadingStatusProvider.IsLoading);
        }

        public event Action IsLoadingChanged;

        public bool IsLoading => _isLoading.Value;

        private void OnIsLoadingChanged()
        {
            // Refresh runs before the event is raised, so IsLoadingChanged handlers that read
            // IsLoading see the new value.
            _isLoading.Refresh();
            IsLoadingChanged?.Invoke();
        }

        public void Dispose()
        {
            // Removes the provider subscription only; IsLoadingChanged subscribers are left in
            // place.
            _loadingStatusProvider.IsLoadingChanged -= OnIsLoadingChanged;
        }
    }
}
