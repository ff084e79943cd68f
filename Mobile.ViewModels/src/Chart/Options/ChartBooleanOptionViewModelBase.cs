/*
 * Base for chart on/off options whose state is read through a delegate instead of a field, so the
 * view model always reflects the store it wraps. Subclasses supply SetValue and may override Save
 * and Dispose. A click toggles the option through the same setter path, and OnOptionsUpdated lets
 * a subclass tell the view that the stored value changed elsewhere.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
    /// <summary>
    /// Boolean option whose value lives in a store: the getter reads it each time, the setter
    /// writes it through SetValue and then Save.
    /// </summary>
    public abstract class ChartBooleanOptionViewModelBase : ViewModel, IDisposable
    {
        private readonly Func<bool> _getValue;
        private bool _isDisabled;

        protected ChartBooleanOptionViewModelBase(IMobileRelayCommandFactory mobileRelayCommandFactory, Func<bool> getValue)
        {
            _getValue = getValue;
            // The toggle goes through IsSelected, so a click also writes, saves and notifies.
            ClickCommand = mobileRelayCommandFactory.Create(() => IsSelected = !IsSelected);
        }

        public IMobileCommand ClickCommand { get; }

        public bool IsSelected
        {
            get => _getValue();
            set
            {
                // Comparing with the stored value skips the write and save when nothing changes,
                // for example setting true while the store already holds true.
                if (value == _getValue())
                {
                    return;
                }

                SetValue(value);
                Save();
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Plain view state kept in a field; it never touches the store.
        /// </summary>
        public bool IsDisabled
        {
            get => _isDisabled;
            set
            {
                if (_isDisabled == value)
                {
                    return;
                }

                _isDisabled = value;
                RaisePropertyChanged(nameof(IsDisabled));
            }
        }

        protected abstract void SetValue(bool latestValue);

        protected virtual void Save()
        {
        }

        protected void OnOptionsUpdated()
        {
            RaisePropertyChanged(nameof(IsSelected));
        }

        public virtual void Dispose()
        {
        }
    }
}
