/*
 * Keeps a nullable decimal Value in two-way sync with a shared size context. Value is read from
 * the current Size through an injected converter, and each non-null edit of Value is written back
 * as a new Size that the subclass builds for the current symbol. Subclasses supply the UI size
 * kind they stand for, the constraints for a symbol and the Size construction. A size-context
 * change recomputes Value only while the UI size kind source reports this subclass's kind, and a
 * symbol change reruns validation. Dispose removes the constructor's event handlers and disposes
 * the owned sources.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public abstract class AbstractSizeViewModel : ViewModelWithValidation, ISizeValuesViewModel
    {
        /// <summary>
        /// Converts the shared Size into this control's number; a null result leaves the control
        /// empty.
        /// </summary>
        private readonly Func<Size, decimal?> _sizeToValue;
        private readonly ISizeContext _sizeContext;
        private readonly IUISizeKindValueSource _uiSizeKindValueSource;
        /// <summary>
        /// Thread-safe backing store for Value; each set goes through OnValueChanged, which pushes
        /// the number back into the size context.
        /// </summary>
        private readonly IMobileThreadSafeField<decimal?> _value;
        protected readonly ISymbolContext SymbolContext;

        public abstract string Label { get; }

        protected abstract UISizeKind GetUISizeKind();
        protected abstract ISizeConstraints GetConstraints(ISymbol symbolModel);
        protected abstract Size CreateNewSize(decimal newValue, ISymbol symbolModel);

        protected AbstractSizeViewModel(
            ISymbolContext symbolContext,
            Func<Size, decimal?> sizeToValue,
            ISizeContext sizeContext,
            IAbstractValidator abstractValidator,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            IValidationAdapterFactory validationAdapterFactory)
            : base(abstractValidator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            SymbolContext = symbolContext;
            SymbolContextSizeConstraintsObserver = symbolContextSizeConstraintsObserver.Create(symbolContext);
            _sizeContext = sizeContext;

            _sizeToValue = sizeToValue;
            _uiSizeKindValueSource = sizeKindValueSourceFactory.Create(SymbolContext);
            // The starting value comes from the Size already in the context; _sizeToValue and
            // _sizeContext must be assigned before this line because CalculateValue reads both.
            _value = MobileThreadSafeFields.CreateMutable<decimal?>(this, CalculateValue(), OnValueChanged);

            SymbolContext.ValueChanged += OnSymbolChanged;
            _sizeContext.ValueChanged += OnSizeKindChanged;
        }

        protected ISymbolContextSizeConstraintsObserver SymbolContextSizeConstraintsObserver { get; }

        protected Size Size
        {
            // Subclasses may only write the size; reading it goes through CalculateValue and the
            // converter.
            private get => _sizeContext.Value;
            set => _sizeContext.Value = value;
        }

        private ISymbol? SymbolModel => SymbolContext.Value;

        /// <summary>
        /// The lowest value the current symbol's constraints allow.
        /// </summary>
        protected decimal DefaultValue => Constraints.Min;

        /// <summary>
        /// True only when the UI size kind source currently selects the kind this subclass returns
        /// from GetUISizeKind.
        /// </summary>
        private bool IsEnabled => _uiSizeKindValueSource.Value == GetUISizeKind();

        public IThreadSafeValueSourceViewModel<IEnumerable<SizeControlItem>>? PredefinedValues { get; protected set; }

        public decimal? Value
        {
            get => _value.Get();
            set => _value.Set(value, SizeCountViewModelPropertyNames.Value);
        }

        /// <summary>
        /// Recomputed on every read from whatever symbol the context holds at that moment.
        /// </summary>
        public ISizeConstraints? Constraints => GetConstraints(SymbolModel!);

        private void OnSizeKindChanged()
        {
            UpdateValue();
        }

        private void UpdateValue()
        {
            // While another size kind is active, context changes leave this control's Value as it
            // was.
            if (IsEnabled)
            {
                Value = CalculateValue();
            }
        }

        private decimal? CalculateValue()
        {
            return _sizeToValue(Size);
        }

        protected virtual void OnSymbolChanged()
        {
            RefreshErrors();
        }

        private void OnValueChanged(decimal? latestValue)
        {
            // Clearing the field to null leaves the shared Size untouched.
            if (latestValue != null)
            {
                Size = CreateNewSize(latestValue.Value, SymbolModel!);
            }
        }

        public override void Dispose()
        {
            SymbolContext.ValueChanged -= OnSymbolChanged;
            _sizeContext.ValueChanged -= OnSizeKindChanged;
            _uiSizeKindValueSource.Dispose();
            _value.Dispose();
            SymbolContextSizeConstraintsObserver.Dispose();
            PredefinedValues.Dispose();
            base.Dispose();
        }
    }
}
