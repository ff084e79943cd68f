/*
 * Declares a factory for the full list of a main-thread text drawing's settings parameters. It
 * yields plain IParameterViewModel items, and input and result are annotated as non-null.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.Text;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface ITextDrawingFullParametersListFactory
	{
		[NotNull] IEnumerable<IParameterViewModel>  CreateParameters(
			[NotNull] IMainThreadText mainThreadText);
	}
}
