/*
 * Application-wide factory that gives each symbol context its own
 * SymbolContextStopLossStateValueSource. Every created source shares the same limited-risk-account
 * source and the same per-symbol stop-loss source factory held here.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
[Export(InstanceKind.SingleInstancePerApplication, typeof(ISymbolContextStopLossStateValueSourceFactory))]
public class SymbolContextStopLossStateValueSourceFactory : ISymbolContextStopLossStateValueSourceFactory
{
	/// <summary>
	/// Both dependencies are stored once and reused for every Create call.
	/// </summary>
	public SymbolContextStopLossStateValueSourceFactory(IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource, IFactory<ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory)
	{
		_isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
		_stopLossStateValueSourceFactory = stopLossStateValueSourceFactory;
	}

	#region ISymbolContextStopLossStateValueSourceFactory Members

	public ISymbolContextStopLossStateValueSource Create(ISymbolContext symbolContext)
	{
		// Nothing is cached, so two calls with the same symbol context yield two independent
		// sources.
		return new SymbolContextStopLossStateValueSource(symbolContext, _isLimitedRiskAccountEagerValueSource, _stopLossStateValueSourceFactory);
	}

	#endregion

	#region Implementation

	private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
	private readonly IFactory<ISymbol, IStopLossStateValueSource> _stopLossStateValueSourceFactory;

	#endregion
}
}
