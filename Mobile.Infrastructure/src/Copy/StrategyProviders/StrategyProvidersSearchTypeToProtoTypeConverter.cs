/*
 * Maps the app's strategy-provider sorting choice to the protobuf sorting enum used in server
 * requests.
 */
using System;

using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;

using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Copy.StrategyProviders;

[Export(
	InstanceKind.PerContainer,
	"Copy",
	typeof(IStrategyProvidersSearchTypeToProtoTypeConverter))]
public class StrategyProvidersSearchTypeToProtoTypeConverter : IStrategyProvidersSearchTypeToProtoTypeConverter
{
	public ProtoJMSearchSortingType GetProtoType(StrategyProvidersSortingType strategyProvidersSortingType)
	{
		// Pairs of app values collapse onto one proto value: NumberOfFollowersDescending and
		// ByCopiers both become JSortFollowerHigh. Any value without an arm throws
		// ArgumentOutOfRangeException, so each new sorting type needs its own arm here.
		return strategyProvidersSortingType switch
		{
			StrategyProvidersSortingType.None                           => ProtoJMSearchSortingType.JSortNone,
			StrategyProvidersSortingType.FutureProfitRateDescending or StrategyProvidersSortingType.ByROI => ProtoJMSearchSortingType.JSortRoiHigh,
			StrategyProvidersSortingType.NumberOfFollowersDescending or StrategyProvidersSortingType.ByCopiers => ProtoJMSearchSortingType.JSortFollowerHigh,
			StrategyProvidersSortingType.YellowBubbleScoreFuturePerformance or StrategyProvidersSortingType.ByRank => ProtoJMSearchSortingType.JSortBubbleScoreHigh,
			_ => throw new ArgumentOutOfRangeException(nameof(strategyProvidersSortingType), strategyProvidersSortingType, null)
		};
	}
}
