/*
 * Decides which deal-detail fields are shown, based on the build configuration and the current
 * trading account. Every property is evaluated on each read, so the results follow the account
 * currently in the repository. The IsElronexBroker build hides most fields, a KASSAGATE account
 * type also hides the client buy/sell fields and USD volumes, and swaps depend only on the
 * account's swap-free flag.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;

namespace Mobile.ViewModels.DealDetails
{
    [Export(InstanceKind.Singleton, typeof(IDealDetailsFieldsVisibilityProvider))]
    public sealed class DealDetailsFieldsVisibilityProvider : IDealDetailsFieldsVisibilityProvider
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;


        public DealDetailsFieldsVisibilityProvider(ITradingAccountInfoRepository tradingAccountInfoRepository, IBuildConfiguration buildConfiguration)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// Any one of these hides USD volumes: the IsElronexBroker build, a KASSAGATE account, or
        /// IsFakeSpreadBetting.
        /// </summary>
        public bool AreUsdVolumesVisible => !_buildConfiguration.IsElronexBroker &&
                                            _tradingAccountInfoRepository.TradingAccountInfo.TraderAccountType != AccountType.KASSAGATE &&
                                            !_tradingAccountInfoRepository.TradingAccountInfo.IsFakeSpreadBetting;

        /// <summary>
        /// Same rule as AreUsdVolumesVisible except that IsFakeSpreadBetting does not matter here.
        /// </summary>
        public bool AreClientBuySellFieldsVisible => !_buildConfiguration.IsElronexBroker && _tradingAccountInfoRepository.TradingAccountInfo.TraderAccountType != AccountType.KASSAGATE;

        public bool IsSpotPriceVisible => !_buildConfiguration.IsElronexBroker;

        public bool IsChannelVisible => !_buildConfiguration.IsElronexBroker;

        public bool IsMatchingTimeVisible => !_buildConfiguration.IsElronexBroker;

        public bool IsExecutionTimeVisible => !_buildConfiguration.IsElronexBroker;

        public bool AreCommissionsAndFeesVisible => !_buildConfiguration.IsElronexBroker;

        /// <summary>
        /// Only property that ignores the build configuration: swaps are hidden exactly when the
        /// account is swap-free.
        /// </summary>
        public bool AreSwapsVisible => !_tradingAccountInfoRepository.TradingAccountInfo.IsSwapFree;

        public bool IsFilledVolumeVisible => !_buildConfiguration.IsElronexBroker;
    }
}
