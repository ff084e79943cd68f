/*
 * Exports fixed chart limits of 50000 Renko bars and 50000 range bars, both get-only.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.ChartSource.RenkoBars;

namespace Mobile.Infrastructure.Server;

[Export(typeof(IOriginRestrictions))]
public class MobileOriginRestrictions : IOriginRestrictions
{
  public int MaxRenkoBarsOnChart { get; } = 50000;
  public int MaxRangeBarsOnChart { get; } = 50000;
}
