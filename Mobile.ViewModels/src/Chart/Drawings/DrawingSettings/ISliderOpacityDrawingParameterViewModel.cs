/*
 * A named parameter for an integer opacity slider. Value is marked for change notification, and
 * read-only MinValue and MaxValue give the slider's range.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface ISliderOpacityDrawingParameterViewModel : INamedParameterViewModel
	{
		[PropertyChanged]
		int Value { get; set; }

		int MinValue { get; }
		int MaxValue { get; }
	}
}
