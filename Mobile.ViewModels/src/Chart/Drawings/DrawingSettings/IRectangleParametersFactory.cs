/*
 * Declares a factory that produces the named settings parameter view models for a main-thread
 * rectangle. Input and result are annotated as non-null.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IRectangleParametersFactory
	{
		[NotNull] IEnumerable<INamedParameterViewModel>  CreateParameters(
			[NotNull] IMainThreadRectangle mainThreadRectangle);
	}
}
