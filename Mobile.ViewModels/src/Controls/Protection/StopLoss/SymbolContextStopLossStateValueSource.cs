/*
 * Exposes the StopLossState of an inner stop-loss state source as its own value, and rebuilds that
 * inner source whenever the symbol context's value changes.
 */
using Core.Container;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
public partial class SymbolContextStopLossStateValueSource : ValueSourcePerDependency<StopLossState>, ISymbolContextStopLossStateValueSource
{
	#region Implementation

	private void OnSymbolContextValueChanged()
	{
		// The inner source is replaced before Invalidate, so the next CalculateValue reads the
		// source for the new symbol rather than the old one.
		RecreateStopLossStateValueSource();

		Invalidate();
	}

	protected override StopLossState CalculateValue()
	{
		return _stopLossStateValueSource.NotNull().Value;
	}

	private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
	private readonly IFactory<ISymbol, IStopLossStateValueSource> _stopLossStateValueSourceFactory;
	private readonly ISymbolContext _symbolContext;

	[CanBeNull]
	private IStopLossStateValueSource _stopLossStateValueSource;

	#endregion
}
}
