/*
 * Maps a social-service algorithm record to the domain AlgoInfo by copying the title and id and
 * converting the type enum. Any type other than Bot, Indicator or ActivatorResearch throws
 * ArgumentOutOfRangeException.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Mobile.Domain.Automate;

namespace Mobile.Infrastructure.Automate
{
	[Export(typeof(IAlgoInfoTranslator))]
	public class AlgoInfoTranslator : IAlgoInfoTranslator
	{
		public AlgoInfo Translate(ProtoSLAlgoInfo protoAlgoInfo)
		{
			var title = protoAlgoInfo.AlgoInfo.LocalTitle;
			var id = protoAlgoInfo.AlgoInfo.AlgorithmId;
			var type = protoAlgoInfo.AlgoInfo.Type switch
			{
				ProtoSLAlgoType.Bot => AlgoType.Bot,
				ProtoSLAlgoType.Indicator => AlgoType.Indicator,
				ProtoSLAlgoType.ActivatorResearch => AlgoType.ActivatorResearch,
				_ => throw new ArgumentOutOfRangeException(nameof(protoAlgoInfo.AlgoInfo.Type))
			};

			return new AlgoInfo(title, id, type);
		}
	}
}
