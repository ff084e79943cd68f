/*
 * Declares a factory for a Fibonacci retracement's settings parameters. It yields plain
 * IParameterViewModel items, so entries need not be named.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IFibonacciRetracementParametersFactory
	{
		[NotNull] IEnumerable<IParameterViewModel> CreateParameters(
			[NotNull] IMainThreadFibonacciRetracement fibonacci);
	}
}
