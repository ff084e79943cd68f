/*
 * Returns the position the tutorial works with, or ends the tutorial as failed when there is none.
 * It waits for the position provider to be ready first, because the provider's Get throws before
 * then.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Transient, typeof(IGetPositionOrMoveToFinishedStateService))]
    public class GetPositionOrMoveToFinishedStateService : IGetPositionOrMoveToFinishedStateService
    {
        private readonly IPositionForTutorialProvider _positionForTutorialProvider;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;

        public GetPositionOrMoveToFinishedStateService(IPositionForTutorialProvider positionForTutorialProvider, ITutorialUnexpectedStateService tutorialUnexpectedStateService)
        {
            _positionForTutorialProvider = positionForTutorialProvider;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
        }

        public async Task<IPosition> GetPositionOrMoveToFinishedState(IPublicCancellationToken publicCancellationToken)
        {
            await _positionForTutorialProvider.ReadyAsync(publicCancellationToken);

            var p = _positionForTutorialProvider.Get();

            if (p != null)
                return p;

            // With no position, the tutorial is moved to finished and failed, and null is still
            // returned. Callers must check for null before using the result.
            _tutorialUnexpectedStateService.MoveToFinishedAndFail("positionForTutorialValue has not value");

            return null;
        }
    }
}
