/*
 * Declares a factory for a Fibonacci arc's settings parameters. It yields plain
 * IParameterViewModel items, so entries need not be named.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IFibonacciArcParametersFactory
	{
		[NotNull] IEnumerable<IParameterViewModel> CreateParameters(
			[NotNull] IMainThreadFibonacciArc fibonacci);
	}
}
