/*
 * A read-only view of the last logged-in account, covering name, login, broker, plant, environment
 * and account flags, with update and login-change events.
 */
using System;

using Mobile.Domain.Account;

namespace Mobile.ViewModels.Services
{
    public interface ILastLoggedInUserInformationService
    {
        string AccountName { get; }

        /// <summary>
        /// Login, environment type, account type, limited risk and sharing status are nullable,
        /// while IsSwapFree is a plain bool.
        /// </summary>
        long? Login { get; }

        string DepositAssetClassName { get; }

        EnvironmentType? EnvironmentType { get; }

        bool IsSwapFree { get; }

        AccountType? AccountType { get; }

        bool? IsLimittedRisk { get; }

        AccountSharingStatus? SharingStatus { get; }

        string BrokerName { get; }

        string BrokerTitle { get; }

        string PlantId { get; }

        string Environment { get; }

        event Action Updated;

        event Action LoginChanged;
    }
}
