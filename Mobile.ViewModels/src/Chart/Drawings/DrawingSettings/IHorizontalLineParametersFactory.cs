/*
 * Declares a factory that produces named settings parameters for an IHorizontalLine rather than a
 * main-thread type. Input and result are annotated as non-null.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IHorizontalLineParametersFactory
	{
		[NotNull] IEnumerable<INamedParameterViewModel>  CreateParameters(
			[NotNull] IHorizontalLine drawing);
	}
}
