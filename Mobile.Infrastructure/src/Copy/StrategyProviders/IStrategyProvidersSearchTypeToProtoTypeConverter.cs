/*
 * Maps the domain strategy-provider sorting type to its protobuf search sorting type counterpart.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Copy.StrategyProviders
{
	public interface IStrategyProvidersSearchTypeToProtoTypeConverter
	{
		ProtoJMSearchSortingType GetProtoType(StrategyProvidersSortingType strategyProvidersSortingType);
	}
}
