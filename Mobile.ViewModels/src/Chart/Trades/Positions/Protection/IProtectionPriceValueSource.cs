/*
 * Disposable, nullable double protection price value source that accepts a dirty value.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IProtectionPriceValueSource : IValueSourcePerDependency<double?>, IDisposable
	{
		void SetDirtyValue(double? dirtyValue);
	}
}
