/*
 * Carries the inputs of one ROI request for a strategy provider, plus a completion source through
 * which the resulting ROI array is delivered.
 */
using System;
using System.Threading.Tasks;

using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Copy.StrategyProviders.Rois;

public sealed class StrategyProviderRoiRequestContext
{
	public StrategyProviderRoiRequestContext(
		long strategyProviderId, StrategyRoiPeriod strategyRoiPeriod, DateTime? traderRegistrationUtcDateTime)
	{
		StrategyProviderId = strategyProviderId;
		StrategyRoiPeriod = strategyRoiPeriod;
		TraderRegistrationUtcDateTime = traderRegistrationUtcDateTime;
		// The completion source is created without RunContinuationsAsynchronously, so awaiting
		// continuations can run synchronously on whichever thread sets the result.
		TaskCompletionSource = new TaskCompletionSource<ITimeWeightedRoi[]>();
	}

	public long StrategyProviderId { get; }
	public StrategyRoiPeriod StrategyRoiPeriod { get; }
	public DateTime? TraderRegistrationUtcDateTime { get; }
	public TaskCompletionSource<ITimeWeightedRoi[]> TaskCompletionSource { get; }
}
