/*
 * Plain objects for the binding tests: view models that raise PropertyChanged, a view that owns a
 * binding context and raises a NameChanged event per property, and a command that counts its
 * executions. The binding set reads the view model side through PropertyChanged and the view side
 * through those per-property events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Binding.Interaction;

namespace Mobile.Tests.Binding
{
    internal class Notifying : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name; a value equal to the stored one
        /// under object.Equals returns early without raising an event.
        /// </summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    internal sealed class ChildViewModel : Notifying
    {
        private string _name;

        public string Name { get => _name; set => Set(ref _name, value); }
    }

    internal sealed class TestViewModel : Notifying
    {
        private decimal? _amount;
        private bool _canGoBack;
        private ChildViewModel _child;

        public decimal? Amount { get => _amount; set => Set(ref _amount, value); }

        public bool CanGoBack { get => _canGoBack; set => Set(ref _canGoBack, value); }

        public ChildViewModel Child { get => _child; set => Set(ref _child, value); }

        public IMobileCommand CloseCommand { get; set; }

        public IViewInteraction GoBackInteraction { get; } = new ViewInteraction();
    }

    /// <summary>
    /// A view as the Android views are: properties with a NameChanged event, an owned binding context.
    /// </summary>
    internal sealed class TestView : IMvxBindingContextOwner
    {
        private bool _canGoBack;

        public IMvxBindingContext BindingContext { get; } = new MvxBindingContext();

        public event EventHandler CanGoBackChanged;

        public event EventHandler TouchedOutside;

        public bool CanGoBack
        {
            get => _canGoBack;
            // Unlike the view model, the view raises CanGoBackChanged on every set, even when the
            // value has not changed.
            set
            {
                _canGoBack = value;
                CanGoBackChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private string _amountText;

        public event EventHandler AmountTextChanged;

        public string AmountText
        {
            get => _amountText;
            set
            {
                _amountText = value;
                AmountTextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string ChildName { get; set; }

        /// <summary>
        /// The attribute makes clearing the binding context set this back to null, as the clean-up
        /// test checks.
        /// </summary>
        [SetToNullAfterBinding]
        public object Items { get; set; }

        public int BackPresses { get; private set; }

        /// <summary>
        /// Counts calls, so a test can see whether a view interaction request reached the view.
        /// </summary>
        public void OnBackPressed() => BackPresses++;

        public void TouchOutside() => TouchedOutside?.Invoke(this, EventArgs.Empty);
    }

    internal sealed class CountingCommand : IMobileCommand
    {
        public event EventHandler CanExecuteChanged;

        public bool Enabled { get; set; }

        public int Executions { get; private set; }

        /// <summary>
        /// Execute never checks Enabled itself, so the count stays at zero only if the binding
        /// checks CanExecute first.
        /// </summary>
        public void Execute() => Executions++;

        public bool CanExecute() => Enabled;

        /// <summary>
        /// Announces a change of Enabled to whatever listens to CanExecuteChanged.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        public void Dispose()
        {
        }
    }
}
