/*
 * Provides the latest-opened tutorial position for the symbol the tutorial persisted as selected.
 * It raises Updated whenever the position collection or the selected symbol changes. Its ready
 * status follows the position repository through the ReadyStatusWrapper base, and Get throws until
 * that status is ready. The constructor subscribes to both change events, and Dispose removes both
 * subscriptions before disposing the base.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Transient, typeof(IPositionForTutorialProvider))]
    public class PositionForTutorialProvider : ReadyStatusWrapper, IPositionForTutorialProvider
    {
        private readonly IPositionRepository _positionRepository;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;

        public PositionForTutorialProvider(IPositionRepository positionRepository, ITutorialPersistenceService tutorialPersistenceService) : base(positionRepository)
        {
            _positionRepository = positionRepository;
            _tutorialPersistenceService = tutorialPersistenceService;

            _positionRepository.Positions.Changed += OnPositionsChanged;
            _tutorialPersistenceService.SelectedSymbolForPositionChanged += OnSelectedSymbolForPositionChanged;
        }

        public event Action Updated;

        public IPosition Get()
        {
            if (!IsReady)
                throw new InvalidOperationException("PositionForTutorialProvider is not Ready");

            if (_tutorialPersistenceService.SelectedSymbolForPosition == null)
                return null;

            // Only positions labelled "Tutorial" whose symbol name equals the selected symbol
            // count. The list is materialised, so Any, Max and First all work on one snapshot.
            var positions = _positionRepository.Positions.Where(p => p.Label == "Tutorial" && p.Symbol.Name == _tutorialPersistenceService.SelectedSymbolForPosition).ToList();

            if (positions.Any() == false)
                return null;

            // When several positions share the latest open time, the first of them in repository
            // order is returned.
            var maxDate = positions.Max(p => p.OpenTime);
            return positions.First(p => p.OpenTime == maxDate);
        }

        private void OnSelectedSymbolForPositionChanged()
        {
            Updated.Raise();
        }

        private void OnPositionsChanged()
        {
            Updated.Raise();
        }

        public override void Dispose()
        {
            _positionRepository.Positions.Changed -= OnPositionsChanged;
            _tutorialPersistenceService.SelectedSymbolForPositionChanged -= OnSelectedSymbolForPositionChanged;
            base.Dispose();
        }
    }
}
