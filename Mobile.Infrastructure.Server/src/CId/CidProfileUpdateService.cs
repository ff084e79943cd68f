/*
 * Sends profile changes for the logged-in user through the CId communicator, each request setting
 * just one field. Readiness comes from the ReadyStatusWrapper base, which is built over the same
 * communicator.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.CId
{
    [Export(typeof(ICidProfileUpdateService))]
    public class CidProfileUpdateService : ReadyStatusWrapper, ICidProfileUpdateService
    {
        private readonly ICIdCommunicator _cIdCommunicator;

        public CidProfileUpdateService(ICIdCommunicator cIdCommunicator) : base(cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
        }

        public async Task<bool> SavePreferredLanguageToCidAsync(string languageTwoLetterCode, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCIDChangePellaroProfileReq
            {
                PreferredLanguage = languageTwoLetterCode
            };

            // Awaits the response and reports only its Succeed flag, which the language save
            // service uses to decide whether its change is still pending.
            return (await _cIdCommunicator.SendRequestAsTask<ProtoCIDChangePellaroProfileRes>(request, cancellationToken))
                .Succeed;
        }

        public void SaveUserTimezoneShiftAsync(System.TimeSpan timezoneShift, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCIDChangePellaroProfileReq()
            {
                TimezoneShift = checked((long)timezoneShift.TotalMinutes)
            };

            // The returned promise is not kept, so callers get no result or failure for this save.
            _cIdCommunicator.SendRequestAsPromise(request, cancellationToken);
        }
    }
}
