/*
 * Slider row for a drawing's opacity. Value is held in a thread-safe field seeded from the getter,
 * and user changes are clamped to the MinValue to MaxValue range before they are passed to the
 * setter. The drawing's SettingsChanged event reloads Value from the getter.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public sealed class SliderOpacityDrawingParameterViewModel : ViewModel, ISliderOpacityDrawingParameterViewModel
	{
		private readonly IMainThreadDrawing _drawing;
		private readonly Func<int> _getValue;
		private readonly IMobileThreadSafeField<int> _value;

		public SliderOpacityDrawingParameterViewModel(
			int minOpacity,
			int maxOpacity,
			Func<int> getValue,
			Action<int> setValue,
			IMainThreadDrawing drawing)
		{
			Name = MobileStrings.Opacity;
			MinValue = minOpacity;
			MaxValue = maxOpacity;

			_value = MobileThreadSafeFields.CreateMutable(
				this,
				getValue(),
				v => setValue(CutOff(v)));

			_getValue = getValue;
			_drawing = drawing;
			_drawing.SettingsChanged += OnSettingsChanged;
		}

		public int Value
		{
			get => _value.Get();
			set => _value.Set(value, nameof(Value));
		}

		public int MinValue { get; }
		public int MaxValue { get; }
		public string Name { get; }

		private void OnSettingsChanged(IMainThreadDrawing a)
		{
			Value = _getValue();
		}

		private int CutOff(int opacity)
		{
			if (opacity > MaxValue)
			{
				return MaxValue;
			}

			if (opacity < MinValue)
			{
				return MinValue;
			}

			return opacity;
		}

		public void Dispose()
		{
			_drawing.SettingsChanged -= OnSettingsChanged;
			_value.Dispose();
		}
	}
}
