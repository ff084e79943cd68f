using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Instrumentation.ContextWatcher
{
    /// <summary>
    /// Waits for the position repository and wraps the position with the id in a context; null when
    /// there is no such open position.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPositionRepositoryContextFactory))]
    public class PositionRepositoryContextFactory : IPositionRepositoryContextFactory
    {
        private readonly IPositionRepository _positionRepository;

        public PositionRepositoryContextFactory(IPositionRepository positionRepository)
        {
            _positionRepository = positionRepository;
        }

        public async Task<IPositionContext?> CreateAsync(long positionId, IPublicCancellationToken cancellationToken)
        {
            await _positionRepository.ReadyAsync(cancellationToken);
            var position = _positionRepository.GetPositionById(positionId);
            return position == null ? null : new PositionContext(position);
        }
    }
}
