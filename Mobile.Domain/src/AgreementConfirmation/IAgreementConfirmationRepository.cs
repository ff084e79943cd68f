/*
 * Lists the agreements that still need confirming and asynchronously confirms one of them, with
 * cancellation; Confirmed announces a confirmation, and readiness is reported through
 * IReadyStatusProvider.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Domain.AgreementConfirmation
{
    public interface IAgreementConfirmationRepository : IReadyStatusProvider
    {
        IEnumerable<AgreementType> GetAgreementsForConfirmation();
        event Action Confirmed;
        Task ConfirmAgreementAsync(AgreementType agreementType, IPublicCancellationToken cancellationToken);
    }
}
