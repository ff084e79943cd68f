/*
 * Shows a drawing's price rounded to the chart symbol's digits, validates user edits, and sends
 * valid ones to the drawing on the main thread. Until a symbol is known, rounding uses a default
 * DigitsInfo. Point updates and symbol changes refresh the shown value without writing back. User
 * edits go through SetValueFromUser, which must run on the UI thread, stores the value, and
 * dispatches setValue only when validation finds no errors and the value is not null.
 */
using System;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Drawings;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public sealed class PriceParameterViewModel : ViewModelWithValidation, INamedParameterViewModel
    {
        public PriceParameterViewModel(string title,
                                       IMainThreadDrawing drawing,
                                       Func<double?> getValue,
                                       Action<double> setValue,
                                       IAbstractValidator modelValidator,
                                       IFullScreenChartSymbolProvider fullScreenChartSymbolProvider,
                                       IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                       IMainThreadDispatcher mainThreadDispatcher,
                                       IValidationAdapterFactory validationAdapterFactory)
            : base(modelValidator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _fullScreenChartSymbolProvider = fullScreenChartSymbolProvider;
            _mainThreadDispatcher = mainThreadDispatcher;

            _drawing = drawing;
            _getValue = getValue;
            _setValue = setValue;

            _digitsInfo = _defaultDigitsInfo;

            // With no setter delegate the row is read-only, and SetValueInMainThread also
            // tolerates the null delegate.
            Editable = _setValue is not null;
            Name = title;
            // The field is created before SetValues so Value already holds a value rounded with
            // the default digits if no symbol is available.
            _valueField = MobileThreadSafeFields.CreateMutable<decimal?>(this, CalculateValue(_digitsInfo));
            // These bounds are the ones PriceParameterViewModelValidator checks against.
            MinValue = 0;
            MaxValue = 99999999;

            _drawing.PointsUpdatedFromUiThread += OnPointsChanged;
            _drawing.PointsUpdatedFromMainThread += OnPointsChanged;
            _fullScreenChartSymbolProvider.Changed += OnSymbolChanged;
            SetValues();
        }

        public decimal? Value
        {
            get { return _valueField.Get(); }
            set
            {
                // Setting the value the drawing already has (after rounding) is ignored when it is
                // also the shown value, so re-sending it does not write the drawing back.
                if (value == CalculateValue(_digitsInfo) && value == _valueField.Get())
                {
                    return;
                }

                SetValueFromUser(value);
            }
        }

        public decimal MinValue { get; }

        public decimal MaxValue { get; }

        public bool Editable { get; }

        public int? MaxDigitsAfterDot
        {
            get { return _maxDigitsAfterDot; }
            private set { SetProperty(ref _maxDigitsAfterDot, value); }
        }

        public decimal StepSize
        {
            get { return _stepSize; }
            private set { SetProperty(ref _stepSize, value); }
        }

        public string Name { get; }

        private void OnSymbolChanged()
        {
            SetValues();
        }

        private void OnPointsChanged(IMainThreadDrawing _)
        {
            // Refreshes go through SetValueInternal rather than SetValueFromUser, so a drawing
            // update never writes itself back to the drawing.
            SetValueInternal(CalculateValue(_digitsInfo));
        }

        private void SetValues()
        {
            var symbol = _fullScreenChartSymbolProvider.Symbol;
            if (symbol is null)
            {
                return;
            }

            // The digits info is replaced before recomputing, so the shown price is rounded with
            // the new symbol's precision.
            _digitsInfo = symbol.DigitsInfo;
            MaxDigitsAfterDot = _digitsInfo.Digits;
            SetValueInternal(CalculateValue(_digitsInfo));
            // Before any symbol is known, StepSize keeps its 0.01 default.
            StepSize = _digitsInfo.MinimumChange;
        }

        private decimal? CalculateValue(DigitsInfo digitsInfo)
        {
            // A null price from getValue stays null and is handed to RoundPrice as null.
            var value = _getValue()?.ToDecimal();
            return digitsInfo.RoundPrice(value);
        }

        private void SetValueInternal(decimal? value)
        {
            // The property name is passed so the change notification is raised for Value.
            _valueField.Set(value, nameof(Value));
        }

        private void SetValueFromUser(decimal? value)
        {
            ThreadAssert.IsUI();
            SetValueInternal(value);

            // HasErrors is read after the store, because validation runs on property change. For
            // example, -1 is below MinValue 0, so it is shown with an error but not sent to the
            // drawing.
            if (!HasErrors && value is not null)
            {
                SetValueInMainThread(value.Value);
            }
        }

        private void SetValueInMainThread(decimal value)
        {
            // The write is queued on the main thread at normal priority as a double, under a token
            // that Dispose cancels.
            _mainThreadDispatcher.ExecuteAsync(() => _setValue?.Invoke(value.ToDouble()), DispatcherPriority.Normal, _privateCancellationToken.PublicToken);
        }

        public override void Dispose()
        {
            _drawing.PointsUpdatedFromUiThread -= OnPointsChanged;
            _drawing.PointsUpdatedFromMainThread -= OnPointsChanged;
            _fullScreenChartSymbolProvider.Changed -= OnSymbolChanged;
            _privateCancellationToken.Cancel();
            _valueField.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Used until the first symbol arrives.
        /// </summary>
        private static readonly DigitsInfo _defaultDigitsInfo = new DigitsInfo(2, 0);
        
        private readonly IMainThreadDrawing _drawing;
        private readonly IFullScreenChartSymbolProvider _fullScreenChartSymbolProvider;
        private readonly Func<double?> _getValue;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly Action<double> _setValue;
        private readonly IMobileThreadSafeField<decimal?> _valueField;
        private DigitsInfo _digitsInfo;
        private int? _maxDigitsAfterDot;
        private decimal _stepSize = 0.01m;
    }
}
