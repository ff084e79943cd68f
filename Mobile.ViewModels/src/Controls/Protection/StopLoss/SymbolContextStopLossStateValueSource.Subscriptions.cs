/*
 * Keeps an inner stop-loss state source matched to the symbol context's symbol and passes its
 * invalidations on. The constructor builds the first inner source before it subscribes, so a value
 * can be computed from the start. A change in the limited-risk-account source only invalidates,
 * while a symbol change is handled by OnSymbolContextValueChanged. Dispose unhooks both contexts
 * and releases the inner source before the base clean-up runs.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
public partial class SymbolContextStopLossStateValueSource
{
	public SymbolContextStopLossStateValueSource(ISymbolContext symbolContext, IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
		IFactory<ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory) : base(ThreadKind.MainThread)
	{
		_symbolContext = symbolContext;
		_isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
		_stopLossStateValueSourceFactory = stopLossStateValueSourceFactory;

		RecreateStopLossStateValueSource();

		_symbolContext.ValueChanged += OnSymbolContextValueChanged;
		_isLimitedRiskAccountEagerValueSource.Invalidated += Invalidate;
	}

	/// <summary>
	/// Replaces the inner source with one for the context's current symbol.
	/// </summary>
	private void RecreateStopLossStateValueSource()
	{
		// Releasing first unhooks and disposes the previous inner source, so recreating it never
		// leaves an old handler calling Invalidate.
		ReleaseStopLossStateValueSource();

		_stopLossStateValueSource = _stopLossStateValueSourceFactory.Create(_symbolContext.Value);
		_stopLossStateValueSource.Invalidated += Invalidate;
	}

	private void ReleaseStopLossStateValueSource()
	{
		if (_stopLossStateValueSource == null)
		{
			return;
		}

		// The handler is removed before Dispose, and the field is cleared so a second release
		// returns early.
		_stopLossStateValueSource.Invalidated -= Invalidate;
		_stopLossStateValueSource.Dispose();
		_stopLossStateValueSource = null;
	}

	public override void Dispose()
	{
		_symbolContext.ValueChanged -= OnSymbolContextValueChanged;
		_isLimitedRiskAccountEagerValueSource.Invalidated -= Invalidate;
		ReleaseStopLossStateValueSource();
		base.Dispose();
	}
}
}
