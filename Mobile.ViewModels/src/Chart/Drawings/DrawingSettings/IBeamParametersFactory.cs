/*
 * Declares a factory that produces the named settings parameter view models for a main-thread
 * beam. Both the input and the result are annotated as non-null.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.Beam;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IBeamParametersFactory
	{
		[NotNull] IEnumerable<INamedParameterViewModel>  CreateParameters(
			[NotNull] IMainThreadBeam mainThreadBeam);
	}
}
