/*
 * Orders two deal sizes: volumes by their USD value, stakes by the stake alone, and a missing size
 * counts as equal.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
  [Export(InstanceKind.Singleton, typeof(IDealSizeComparisonService))]
  public class DealSizeComparisonService : IDealSizeComparisonService
  {
    public int Compare(Size size1, decimal assetToUsdConversionRate1, Size size2, decimal assetToUsdConversionRate2)
    {
      if (size1 == null || size2 == null)
        return 0;
      // Sizes of different kinds have no common scale, so the comparison throws.
      if (size1.Kind != size2.Kind)
        throw new InvalidOperationException("Cannot operate with different kind of sizes");
      switch (size1.Kind)
      {
        case DomainSizeKind.Volume:
          // Each volume is converted with its own rate, e.g. 2 at 1.5 (3) ranks above 4 at 0.5
          // (2).
          return (size1.Volume * assetToUsdConversionRate1).CompareTo(size2.Volume * assetToUsdConversionRate2);
        case DomainSizeKind.Stake:
          return size1.Stake.CompareTo(size2.Stake);
        default:
          throw new ArgumentOutOfRangeException();
      }
    }
  }
}
