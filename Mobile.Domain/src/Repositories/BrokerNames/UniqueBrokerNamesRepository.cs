/*
 * Readiness comes from the loginable linked account repository passed to the base. The names are
 * read from the all-brokers repository's linked accounts each time BrokerNames is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Domain.Repositories.BrokerNames
{
    /// <summary>
    /// The distinct brokers of the user's linked accounts, over all brokers; ready once the
    /// linked accounts are.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUniqueBrokerNamesRepository))]
    public class UniqueBrokerNamesRepository : ReadyStatusWrapper, IUniqueBrokerNamesRepository
    {
        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;

        public UniqueBrokerNamesRepository(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
            IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository)
            : base(loginableLinkedAccountRepository)
        {
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
        }

        /// <summary>
        /// Empty and null names are dropped and case is ignored, keeping the first spelling seen.
        /// For example, the names AB, ab, an empty name and Cd give AB and Cd.
        /// </summary>
        public IReadOnlyCollection<string> BrokerNames =>
            _accountsFromAllBrokersRepository.AllLinkedAccounts
                .Select(account => account.BrokerName)
                .Where(name => !string.IsNullOrEmpty(name))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToArray();
    }
}
