using System;
using Mobile.Domain.Account;

namespace Mobile.Domain.Persistence.Initialization
{
    /// <summary>
    /// What is remembered of the trader account last used by a PellaRo user, shown before a new login.
    /// </summary>
    public class LastLoggedInUserInformationMemento
    {
        public string AccountName { get; set; }

        public long? Login { get; set; }

        public string DepositAssetClassName { get; set; }

        public EnvironmentType? EnvironmentType { get; set; }

        public bool? IsSwapFree { get; set; }

        public AccountType? AccountType { get; set; }

        public bool? IsLimittedRisk { get; set; }

        public AccountSharingStatus? SharingStatus { get; set; }

        public string BrokerName { get; set; }

        public string BrokerTitle { get; set; }

        public string PlantId { get; set; }

        public string Environment { get; set; }
    }
}
