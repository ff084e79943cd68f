/*
 * Keeps a troubleshooting record for every position in the repository and returns a snapshot of
 * them on request. It follows the repository's add and remove events to create and drop records.
 * It uses each position's Recalculated event to store profits and time, and the storage's
 * RecalculationNeeded event to store when a recalculation was requested. GetState refreshes each
 * record's defer exchanger state just before copying the records out, and Dispose detaches every
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Application;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Time;
using Mobile.Domain.Trading.Positions;
using Mobile.Infrastructure.Server.Repositories.Positions.Calculations;

namespace Mobile.Infrastructure.Server.Troubleshooting;

public class PositionRepositoryTroubleshootingStateProvider : IPositionRepositoryTroubleshootingStateProvider, IDisposable
{
  private readonly ILocalTimeService _localTimeService;
  private readonly IPositionRepository _positionRepository;
  /// <summary>
  /// Keyed by position id, with one record per registered position. It is shared by all handlers,
  /// and none of them take a lock.
  /// </summary>
  private readonly Dictionary<long, PositionState> _positionStates = [];
  private readonly IRecalculatedPositionsStorage _recalculatedPositionsStorage;

  public PositionRepositoryTroubleshootingStateProvider(
    IPositionRepository positionRepository, ILocalTimeService localTimeService,
    IRecalculatedPositionsStorage recalculatedPositionsStorage)
  {
    _positionRepository = positionRepository;
    _localTimeService = localTimeService;
    _recalculatedPositionsStorage = recalculatedPositionsStorage;
    _positionRepository.Positions.ItemsAdded += OnPositionsAdded;
    _positionRepository.Positions.ItemsRemoved += OnPositionsRemoved;
    _recalculatedPositionsStorage.RecalculationNeeded += OnRecalculationNeeded;
    // Handlers are attached first, then every position already in the repository gets a record.
    RegisterAllPositions();
  }

  public IServiceState GetState()
  {
    foreach (var ps in _positionStates.Values)
    {
      // A record whose position is no longer found gets a null DeferExchangerState.
      var p = _positionRepository.GetPositionById(ps.Id);
      ps.DeferExchangerState = p?.DeferExchanger.GetTroubleshootingState();
    }

    // ToArray copies references only. The returned array holds the same PositionState objects, so
    // later recalculation events keep changing them.
    return new PositionRepositoryTroubleshootingState(_positionStates.Values.ToArray(), _positionRepository.IsReady);
  }

  private void OnPositionsRemoved(IEnumerable<IPosition> removedItems)
  {
    UnregisterPositions(removedItems);
  }

  private void UnregisterPositions(IEnumerable<IPosition> positions)
  {
    foreach (var p in positions)
    {
      _positionStates.Remove(p.Id);
      p.Recalculated -= OnPositionRecalculated;
    }
  }

  private void OnPositionsAdded(IEnumerable<IPosition> newItems)
  {
    RegisterPositions(newItems);
  }

  private void RegisterAllPositions()
  {
    RegisterPositions(_positionRepository.Positions);
  }

  private void RegisterPositions(IEnumerable<IPosition> positions)
  {
    foreach (var p in positions)
    {
      var ps = new PositionState
      {
        Id = p.Id, 
        SymbolName = p.SymbolName
      };
      p.Recalculated += OnPositionRecalculated;
      // Dictionary.Add throws ArgumentException if a position with the same id is already
      // registered.
      _positionStates.Add(p.Id, ps);
    }
  }

  private void OnPositionRecalculated(IPosition position)
  {
    // Events for positions without a record, for example ones already removed, are ignored.
    if (!_positionStates.TryGetValue(position.Id, out var positionState))
    {
      return;
    }

    positionState.NetProfit = position.Profits.NetProfit;
    positionState.GrossProfit = position.Profits.GrossProfit;
    positionState.LastRecalculatedTime = _localTimeService.LocalNow;
  }

  /// <summary>
  /// Does the same removal and unsubscription as the IEnumerable overload, for IRepositoryItems
  /// collections.
  /// </summary>
  private void UnregisterPositions(IRepositoryItems<IPosition> positions)
  {
    foreach (var p in positions)
    {
      _positionStates.Remove(p.Id);
      p.Recalculated -= OnPositionRecalculated;
    }
  }

  private void OnRecalculationNeeded(IPosition position)
  {
    if (!_positionStates.TryGetValue(position.Id, out var positionState))
    {
      return;
    }

    positionState.LastRecalculationNeededTime = _localTimeService.LocalNow;
  }

  public void Dispose()
  {
    // Clears the record of each current position and removes its Recalculated handler, then
    // detaches the collection and storage events.
    UnregisterPositions(_positionRepository.Positions);
    _positionRepository.Positions.ItemsAdded -= OnPositionsAdded;
    _positionRepository.Positions.ItemsRemoved -= OnPositionsRemoved;
    _recalculatedPositionsStorage.RecalculationNeeded -= OnRecalculationNeeded;
  }
}
