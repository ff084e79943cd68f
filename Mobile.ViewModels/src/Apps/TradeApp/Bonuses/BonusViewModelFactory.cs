/*
 * Single-instance factory that passes the shared money formatter, deposit digits source and time
 * source factory into a new BonusViewModel for each bonus transaction.
 */
using Core.Container.Attributes;
using Mobile.Domain.Bonuses;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [Export(InstanceKind.SingleInstance, typeof(IBonusViewModelFactory))]
    public class BonusViewModelFactory : IBonusViewModelFactory
    {
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IUserOffsetTimeValueSourceFactory _userOffsetTimeValueSourceFactory;

        public BonusViewModelFactory(IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IMoneyFormatter moneyFormatter, IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            _userOffsetTimeValueSourceFactory = userOffsetTimeValueSourceFactory;
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
        }

        /// <summary>
        /// Each call returns a new view model that the caller must dispose. The digits are read
        /// inside that constructor, so existing view models keep the digits they were built with.
        /// </summary>
        public IBonusViewModel Create(IBonusTransaction parameter)
        {
            return new BonusViewModel(_moneyFormatter, _depositAssetDigitsEagerValueSource, parameter, _userOffsetTimeValueSourceFactory);
        }
    }
}
