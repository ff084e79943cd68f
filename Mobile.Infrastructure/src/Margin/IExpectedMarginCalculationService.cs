/*
 * Computes expected margins for one symbol from a sequence of stakes or of volumes; both methods
 * return the same promised result type.
 */
using Mobile.Domain.Promises;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Margin
{
    public interface IExpectedMarginCalculationService
    {
        IPromise<CalculateExpectedMarginsResult> CalculateByStakesAsync(IEnumerable<decimal> stakes, long symbolId);
        IPromise<CalculateExpectedMarginsResult> CalculateByVolumesAsync(IEnumerable<decimal> volumes, long symbolId);
    }
}
