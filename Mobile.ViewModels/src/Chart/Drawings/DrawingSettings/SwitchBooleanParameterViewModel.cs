/*
 * Toggle row for one boolean drawing setting. Value is kept in a thread-safe field seeded from the
 * getter, changes go out through the setter, and the drawing's SettingsChanged event reloads Value
 * from the getter.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public class SwitchBooleanParameterViewModel : ViewModel, INamedParameterViewModel
	{
		private readonly IMainThreadDrawing _drawing;
		private readonly Func<bool> _getValue;
		private readonly Action<bool> _setValue;
		private readonly IMobileThreadSafeField<bool> _value;

		public SwitchBooleanParameterViewModel(
			string name,
			IMainThreadDrawing drawing,
			Func<bool> getValue,
			Action<bool> setValue)
		{
			_drawing = drawing;
			_getValue = getValue;
			_setValue = setValue;

			Name = name;

			_value = MobileThreadSafeFields.CreateMutable(
				this,
				getValue(),
				OnValueChanged);

			// The subscription keeps this view model referenced by the drawing until Dispose
			// detaches it.
			_drawing.SettingsChanged += OnDrawingSettingsChanged;
		}

		public bool Value
		{
			get => _value.Get();
			set => _value.Set(value, nameof(Value));
		}

		public string Name { get; }

		private void OnDrawingSettingsChanged(IMainThreadDrawing a)
		{
			Value = _getValue();
		}

		private void OnValueChanged(bool latestValue)
		{
			// The field calls this with each new value and it forwards the value unchanged.
			_setValue(latestValue);
		}

		public void Dispose()
		{
			_drawing.SettingsChanged -= OnDrawingSettingsChanged;
			_value.Dispose();
		}
	}
}
