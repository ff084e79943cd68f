/*
 * Loads shared charts from the server through the communicator and turns the protobuf replies into
 * ISharedChart objects with the translator. Both methods follow the same order: wait for the
 * communicator to be ready, stop if cancelled, send one request, stop again on cancellation or an
 * unsuccessful reply, and only then translate. Each of these failures comes back as a failed
 * TryResult rather than as an exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.SharedCharts;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.TryResult;

namespace Mobile.Infrastructure.Chart.SharedCharts
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(ISharedChartLoader))]
    public class SharedChartLoader : ISharedChartLoader
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ISharedChartTranslator _sharedChartTranslator;

        public SharedChartLoader(ICIdCommunicator cIdCommunicator, 
            ISharedChartTranslator sharedChartTranslator, 
            ICIdLoggedInUserService cIdLoggedInUserService)
        {
            _cIdCommunicator = cIdCommunicator;
            _sharedChartTranslator = sharedChartTranslator;
            _cIdLoggedInUserService = cIdLoggedInUserService;
        }

        public async Task<TryResult<ISharedChart>> LoadAsync(long id, IPublicCancellationToken cancellationToken)
        {
            // The communicator must be ready before a request is sent, and cancellation is checked
            // only after this wait finishes.
            await _cIdCommunicator.ReadyAsync(cancellationToken).HandleCancellation();

            if (cancellationToken.IsCanceled)
                return TryResult.Fail<ISharedChart>();
            
            var request = new ProtoSLSharedChartParametersReq
            {
                SharedChartId = id
            };
            
            RequestResult<ProtoSLSharedChartParametersRes> result = await _cIdCommunicator.SendRequestAsTask<ProtoSLSharedChartParametersRes>(request, cancellationToken).HandleCancellation();

            // The null-conditional comparison treats a missing result the same as Succeed being
            // false, so both give a failed TryResult.
            if (cancellationToken.IsCanceled || result?.Succeed != true)
                return TryResult.Fail<ISharedChart>();

            // The parameters reply carries no chart id, so the requested id is passed to the
            // translator alongside it.
            return _sharedChartTranslator.TranslateParameters(id, result.Response).ToTryResult();
        }

        public async Task<TryResult<IReadOnlyCollection<ISharedChart>>> LoadForSponsorAsync(IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken).HandleCancellation();

            if (cancellationToken.IsCanceled)
                return TryResult.Fail<IReadOnlyCollection<ISharedChart>>();

            // Asks for one page only: at most 100 charts starting at offset 0, with medium-size
            // screenshots, scoped to the logged-in user's id, so a user must be logged in. Charts
            // past the first 100 are not returned.
            var request = new ProtoSLSharedChartSearchReq
            {
                UserId = _cIdLoggedInUserService.LoggedInUser.NotNull().UserId,
                ScreenShotSize = ProtoSLPictureSize.PictureM,
                Limit = 100,
                Skip = 0
            };

            RequestResult<ProtoSLSharedChartSearchRes> result = await _cIdCommunicator.SendRequestAsTask<ProtoSLSharedChartSearchRes>(request, cancellationToken).HandleCancellation();

            if (cancellationToken.IsCanceled || result?.Succeed != true)
                return TryResult.Fail<IReadOnlyCollection<ISharedChart>>();

            // Each search entry is translated from its nested SharedChart. ToList builds the list
            // once, before it is wrapped, and the cast makes the TryResult type the read-only
            // interface rather than List.
            return ((IReadOnlyCollection<ISharedChart>)result.Response.SharedChartInfo.Select(i =>  _sharedChartTranslator.Translate(i.SharedChart)).ToList()).ToTryResult();
        }
    }
}
