/*
 * A named text-input parameter that also supports validation. Its string Value is non-null and
 * marked for change notification, with a setter marked UsedImplicitly, and a read-only MaxLength
 * goes with it.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface ITextParameterViewModel : INamedParameterViewModel, IViewModelWithValidation
	{
		[PropertyChanged, NotNull]
		string Value { get; [UsedImplicitly] set; }
		int MaxLength { get; }
	}
}
