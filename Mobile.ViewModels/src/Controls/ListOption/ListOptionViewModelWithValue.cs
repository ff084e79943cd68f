/*
 * Holds a list option's fixed value and disabled flag, together with a title produced by
 * titleGetter. The title lives in a calculated field tied to the Title property name. When the
 * culture service reports a change through the explicit listener method, the field is refreshed,
 * so titleGetter runs again under the new culture.
 */
using System;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Controls.ListOption
{
    /// <summary>
    /// Represents value and localized title of single item in ListOptionView.
    /// </summary>
    public class ListOptionViewModelWithValue<TValue>
        : ViewModel, IListOptionViewModelWithValue<TValue>, IDisposable, ICurrentCultureChangedListener
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ICalculatedField<string> _titleField;

        public ListOptionViewModelWithValue(ICurrentCultureService currentCultureService, Func<string> titleGetter,
            TValue value, bool isDisabled = false)
        {
            _currentCultureService = currentCultureService;
            Value = value;
            IsDisabled = isDisabled;

            _titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), titleGetter);
            // The listener is registered only after _titleField exists, because the listener
            // callback refreshes that field.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            _titleField.Refresh();
        }

        public string Title => _titleField.Value;

        public bool IsDisabled { get; }
        public TValue Value { get; }

        public override string ToString()
        {
            return Title;
        }

        public void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
        }
    }
}
