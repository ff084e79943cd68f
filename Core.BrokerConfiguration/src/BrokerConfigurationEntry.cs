/*
 * Holds one broker's settings as read from JSON: names, a plant and group, a sort number, an
 * account-creation link and many on/off flags. Being a record, it gets a generated ToString that
 * lists every property, and ToLogString returns that text.
 */
namespace Core.BrokerConfiguration
{
    /// <summary>
    /// A broker configuration as read from the configuration set. Equality compares every value.
    /// </summary>
    public sealed record BrokerConfigurationEntry : IBrokerConfiguration
    {
        /// <summary>
        /// The translator rejects an entry without this value, and the loading service uses it to
        /// detect duplicates.
        /// </summary>
        public string ImmutableSimplifiedName { get; init; }
        public string Name { get; init; }
        public string PlantId { get; init; }
        public string CrossBrokerGroupName { get; init; }
        public int SortingNumber { get; init; }
        public string AccountCreationUrl { get; init; }
        public bool IsAccountCreationEnabled { get; init; }
        public bool IsFeaturedBroker { get; init; }
        public bool IsExcludedFromBigCrossBroker { get; init; }
        public bool IsSuspended { get; init; }
        public bool IsAutomateEnabled { get; init; }
        public bool IsBlotterEnabled { get; init; }
        public bool IsBottomMenuEnabled { get; init; }
        public bool IsCopyEnabled { get; init; }
        public bool IsCopyHelpButtonEnabled { get; init; }
        public bool CreateFollowerConfirmation { get; init; }
        public bool IsDepositAppEnabled { get; init; }
        public bool IsFixApiAvailable { get; init; }
        public bool IsFundsManagementEnabled { get; init; }
        public bool IsInviteAppEnabled { get; init; }
        public bool IsNotEnoughBalanceRedirectEnabled { get; init; }
        public bool IsSignalLinkEnabled { get; init; }
        public bool IsSwapFreeEnabled { get; init; }
        public bool ShowAutochartists { get; init; }
        public bool ShowRefer { get; init; }
        public bool ShowTradingCentral { get; init; }
        public bool SolsatoBroker { get; init; }

        /// <summary>
        /// The generated text has the form BrokerConfigurationEntry { ImmutableSimplifiedName =
        /// ..., Name = ..., ... } and includes every flag and the link.
        /// </summary>
        public string ToLogString()
        {
            return ToString();
        }
    }
}
