/*
 * Converts a protobuf ProtoSLAlgoInfo into the domain AlgoInfo model.
 */
using Core.Protobuf.Social;
using Mobile.Domain.Automate;

namespace Mobile.Infrastructure.Automate
{
	public interface IAlgoInfoTranslator
	{
		AlgoInfo Translate(ProtoSLAlgoInfo protoAlgoInfo);
	}
}
