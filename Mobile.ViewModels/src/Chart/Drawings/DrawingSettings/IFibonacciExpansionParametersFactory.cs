/*
 * Declares a factory for a Fibonacci expansion's settings parameters. It yields plain
 * IParameterViewModel items, so entries need not be named.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IFibonacciExpansionParametersFactory
	{
		[NotNull] IEnumerable<IParameterViewModel> CreateParameters(
			[NotNull] IMainThreadFibonacciExpansion mainThreadFibonacciExpansion);
	}
}
