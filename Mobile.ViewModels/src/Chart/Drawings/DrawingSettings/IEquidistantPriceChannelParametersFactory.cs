/*
 * Declares a factory that produces the named settings parameter view models for a main-thread
 * equidistant price channel. Input and result are annotated as non-null.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IEquidistantPriceChannelParametersFactory
	{
		[NotNull] IEnumerable<INamedParameterViewModel>  CreateParameters(
			[NotNull] IMainThreadEquidistantPriceChannel equidistantPriceChannel);
	}
}
