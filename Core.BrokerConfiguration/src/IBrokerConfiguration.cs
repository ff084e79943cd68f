namespace Core.BrokerConfiguration
{
    /// <summary>
    /// What the application offers for one broker. Two configurations with the same values are
    /// equal.
    /// </summary>
    public interface IBrokerConfiguration
    {
        string ImmutableSimplifiedName { get; }
        string Name { get; }
        string PlantId { get; }
        string CrossBrokerGroupName { get; }
        int SortingNumber { get; }
        string AccountCreationUrl { get; }
        bool IsAccountCreationEnabled { get; }
        bool IsFeaturedBroker { get; }
        bool IsExcludedFromBigCrossBroker { get; }
        bool IsSuspended { get; }
        bool IsAutomateEnabled { get; }
        bool IsBlotterEnabled { get; }
        bool IsBottomMenuEnabled { get; }
        bool IsCopyEnabled { get; }
        bool IsCopyHelpButtonEnabled { get; }
        bool CreateFollowerConfirmation { get; }
        bool IsDepositAppEnabled { get; }
        bool IsFixApiAvailable { get; }
        bool IsFundsManagementEnabled { get; }
        bool IsInviteAppEnabled { get; }
        bool IsNotEnoughBalanceRedirectEnabled { get; }
        bool IsSignalLinkEnabled { get; }
        bool IsSwapFreeEnabled { get; }
        bool ShowAutochartists { get; }
        bool ShowRefer { get; }
        bool ShowTradingCentral { get; }
        bool SolsatoBroker { get; }

        /// <summary>
        /// Every value of the configuration, for logs and test tools.
        /// </summary>
        string ToLogString();
    }
}
