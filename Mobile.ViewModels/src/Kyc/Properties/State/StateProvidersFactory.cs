/*
 * Builds the per-property state providers that a section aggregates. Each provider caches the
 * blank, error and warning flags of one property view model. It re-evaluates all three whenever
 * the view model raises Changed, ErrorsChanged or HasWarningsChanged. The factory methods differ
 * only in the blank test they pass in, which depends on the kind of property. A provider
 * subscribes in its constructor and must be disposed to unsubscribe.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    /// <summary>
    /// State of a KYC property for its section: errors and warnings come from the property; what counts
    /// as blank depends on the kind of property.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IStateProvidersFactory))]
    public class StateProvidersFactory : IStateProvidersFactory
    {
        public IPropertyStateProvider Create(IKycProfilePropertyViewModel viewModel, bool defaultValue = false)
        {
            // The blank test returns a constant, so a generic property's blank flag never changes;
            // with the default false it is never blank.
            return new PropertyStateProvider(viewModel, () => defaultValue);
        }

        public IPropertyStateProvider CreateForDateProperty(IKycProfileDatePropertyViewModel viewModel)
        {
            return new PropertyStateProvider(viewModel, () => viewModel.Value == null);
        }

        public IPropertyStateProvider CreateForStringProperty(IKycProfileStringPropertyViewModel viewModel)
        {
            return new PropertyStateProvider(viewModel, () => string.IsNullOrWhiteSpace(viewModel.Value));
        }

        public IPropertyStateProvider CreateForAgreementProperty(IKycProfileAgreementPropertyViewModel viewModel, bool nonBlankValue)
        {
            // Blank means the value differs from nonBlankValue; e.g. with nonBlankValue true, any
            // value other than true counts as blank.
            return new PropertyStateProvider(viewModel, () => viewModel.Value != nonBlankValue);
        }

        public IPropertyStateProvider CreateForListProperty(IKycProfileListPropertyViewModel viewModel)
        {
            // Uses SelectedObject, the untyped selected value, so one test serves lists of any
            // value type.
            return new PropertyStateProvider(viewModel, () => viewModel.SelectedObject == null);
        }

        private sealed class PropertyStateProvider : IPropertyStateProvider
        {
            private readonly Func<bool> _isBlank;
            private readonly IKycProfilePropertyViewModel _viewModel;
            private bool _hasError;
            private bool _hasWarning;
            private bool _isBlankValue;

            public PropertyStateProvider(IKycProfilePropertyViewModel viewModel, Func<bool> isBlank)
            {
                _viewModel = viewModel;
                _isBlank = isBlank;
                // The flags are captured before subscribing, so later notifications raise events
                // only for flags that really changed from this starting point.
                _isBlankValue = isBlank();
                _hasError = viewModel.HasErrors;
                _hasWarning = viewModel.HasWarnings;

                // One handler serves all three events and rechecks every flag each time.
                _viewModel.Changed += OnChanged;
                _viewModel.ErrorsChanged += OnChanged;
                _viewModel.HasWarningsChanged += OnChanged;
            }

            public bool IsBlank => _isBlankValue;

            public bool HasError => _hasError;

            public bool HasWarning => _hasWarning;

            public event Action IsBlankChanged;

            public event Action HasErrorChanged;

            public event Action HasWarningChanged;

            private void OnChanged()
            {
                var isBlank = _isBlank();
                // Each event fires only when its own flag flips; e.g. an edit that keeps a text
                // field non-blank raises no IsBlankChanged.
                if (isBlank != _isBlankValue)
                {
                    _isBlankValue = isBlank;
                    IsBlankChanged.Raise();
                }

                if (_viewModel.HasErrors != _hasError)
                {
                    _hasError = _viewModel.HasErrors;
                    HasErrorChanged.Raise();
                }

                if (_viewModel.HasWarnings != _hasWarning)
                {
                    _hasWarning = _viewModel.HasWarnings;
                    HasWarningChanged.Raise();
                }
            }

            /// <summary>
            /// Only unsubscribes; the view model itself is not disposed here.
            /// </summary>
            public void Dispose()
            {
                _viewModel.Changed -= OnChanged;
                _viewModel.ErrorsChanged -= OnChanged;
                _viewModel.HasWarningsChanged -= OnChanged;
            }
        }
    }
}
