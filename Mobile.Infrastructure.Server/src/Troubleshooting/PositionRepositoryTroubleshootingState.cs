/*
 * Snapshot returned by the position troubleshooting provider. It holds the fixed service name
 * "PositionRepository", the per-position records and the repository's ready flag, all get-only.
 */
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Server.Troubleshooting;

public class PositionRepositoryTroubleshootingState : IServiceState
{
  public string Name { get; } = "PositionRepository";
  public PositionRepositoryTroubleshootingState(PositionState[] positions, bool isReady)
  {
    Positions = positions;
    IsReady = isReady;
  }
  public PositionState[] Positions { get; }
  public bool IsReady { get; }
}
