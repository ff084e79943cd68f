/*
 * Free-text row bound to a string getter and setter, validated on property change with an empty
 * validator and capped at 500 characters.
 */
using System;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public sealed class TextParameterViewModel : ViewModelWithValidation, ITextParameterViewModel
	{
		private readonly IMobileThreadSafeField<string> _value;

		public TextParameterViewModel(
			Func<string> getValue,
			Action<string> setValue,
			IValidationAdapterFactory validationAdapterFactory)
			: base(EmptyValidator.Instance, validationAdapterFactory, ValidationMode.OnPropertyChanged)
		{
			// The constructor must run on the main thread.
			ThreadAssert.IsMain();
			_value = MobileThreadSafeFields.CreateMutable(
				this,
				getValue(),
				newValue =>
				{
					// Example: 520 typed characters are cut to the first 500, written back into
					// Value, and only then passed to the setter.
					if (newValue.Length > MaxLength)
					{
						newValue = newValue.Substring(0, MaxLength);
					}

					Value = newValue;
					setValue(newValue);
				});
		}

		public string Value
		{
			get => _value.Get();
			set => _value.Set(value, nameof(Value));
		}

		public int MaxLength => 500;
		public string Name => string.Empty;

		public override void Dispose()
		{
			_value.Dispose();
			base.Dispose();
		}
	}
}
