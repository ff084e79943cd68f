/*
 * Reports whether any loginable linked account is live, as a nullable flag that is recalculated
 * after the repository's readiness or account list changes.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Transient, typeof(IHasLiveAccountValueSource))]
    public class HasLiveAccountValueSource : ValueSource<bool?>, IHasLiveAccountValueSource
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public HasLiveAccountValueSource(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _loginableLinkedAccountRepository.IsReadyChanged += Invalidate;
            _loginableLinkedAccountRepository.Accounts.Changed += Invalidate;
        }

        /// <summary>
        /// Null means the linked accounts are not loaded yet. This keeps it distinct from false,
        /// meaning no live account.
        /// </summary>
        protected override bool? CalculateValue()
        {
            if (_loginableLinkedAccountRepository.IsNotReady())
                return null;

            // Any yields false on an empty list, so a ready repository with no accounts gives
            // false rather than null. One live account among several demo accounts gives true.
            return _loginableLinkedAccountRepository.Accounts.Any(account => account.IsLive);
        }
    }
}
