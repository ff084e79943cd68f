/*
 * A value source giving the volume for a fixed stake on one symbol. It is recomputed whenever the
 * exchange rate from the symbol's quote asset to the deposit asset changes. It owns the exchanger
 * it creates, so Dispose removes its listener and disposes the exchanger before the base is
 * disposed.
 */
using Core.Tools.Threading;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
	public class ConvertStakesToVolumeValueSource : ValueSourcePerDependency<decimal?>, IDeferExchangerChangedListener, IConvertStakesToVolumeValueSource
	{
		private readonly IDeferExchanger _assetExchanger;
		private readonly IStakeToVolumeConversionService _stakeToVolumeConversionService;
		private readonly decimal _stake;
		private readonly ISymbol _symbolModel;

		public ConvertStakesToVolumeValueSource(decimal stake,
												ISymbol symbolModel,
                                                IDepositDeferExchangerFactory depositDeferExchangerFactory,
                                                IStakeToVolumeConversionService stakeToVolumeConversionService):base(ThreadKind.MainThread)
		{
			_stake = stake;
			_symbolModel = symbolModel;
			_stakeToVolumeConversionService = stakeToVolumeConversionService;
			_assetExchanger = depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(symbolModel.QuoteAsset);
            _assetExchanger.ChangedEvent.AddListener(this, true);
      	}

		public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
		{
			// Invalidate lets the base recompute through CalculateValue, which reads the
			// exchanger's current rate.
			Invalidate();
		}

		protected override decimal? CalculateValue()
		{
			return _stakeToVolumeConversionService.Convert(_symbolModel, _stake, _assetExchanger.ExchangeRate);
		}

		public override void Dispose()
		{
            _assetExchanger.ChangedEvent.RemoveListener(this);
			_assetExchanger.Dispose();
			base.Dispose();
		}
	}
}
