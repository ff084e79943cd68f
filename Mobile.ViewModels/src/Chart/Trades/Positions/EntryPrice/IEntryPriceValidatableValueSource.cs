/*
 * Nullable double value source for the entry price that also reports whether its value is valid,
 * raises IsValidValueChanged and accepts a dirty value.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
	public interface IEntryPriceValidatableValueSource : IValueSourcePerDependency<double?>, IDisposable
	{
		bool IsValidValue { get; }
		event Action IsValidValueChanged;
		void SetDirtyValue(double? dirtyValue);
	}
}
