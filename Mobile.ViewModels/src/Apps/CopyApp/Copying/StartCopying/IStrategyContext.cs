/*
 * Mutable holder of the current strategy provider with an Updated event for dependents; it is
 * disposable.
 */
using System;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public interface IStrategyContext : IDisposable
	{
		IStrategyProvider Value { get; set; }

		event Action Updated;
	}
}
