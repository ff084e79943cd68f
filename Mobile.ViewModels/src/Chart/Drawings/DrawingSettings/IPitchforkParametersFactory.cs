/*
 * Declares a factory for a main-thread pitchfork's settings parameters. It yields plain
 * IParameterViewModel items, so entries need not be named.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IPitchforkParametersFactory
	{
		[NotNull] IEnumerable<IParameterViewModel>  CreateParameters(
			[NotNull] IMainThreadPitchfork mainThreadPitchfork);
	}
}
