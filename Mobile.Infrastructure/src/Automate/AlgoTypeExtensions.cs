/*
 * Maps a domain algo type to the protocol's algo type. Bot, CBot and Robot all collapse to Bot, so
 * the mapping cannot be reversed exactly. Any value not listed throws ArgumentOutOfRangeException
 * instead of mapping.
 */
using System;
using Core.Protobuf.Social;
using Mobile.Domain.Automate;

namespace Mobile.Infrastructure.Automate
{
	public static class AlgoTypeExtensions
	{
		/// <summary>The inverse of AlgoInfoTranslator's mapping; the protocol has no plugin type.</summary>
		public static ProtoSLAlgoType ToProto(this AlgoType algoType)
		{
			return algoType switch
			{
				AlgoType.Bot or AlgoType.CBot or AlgoType.Robot => ProtoSLAlgoType.Bot,
				AlgoType.Indicator => ProtoSLAlgoType.Indicator,
				AlgoType.ActivatorResearch => ProtoSLAlgoType.ActivatorResearch,
				_ => throw new ArgumentOutOfRangeException(nameof(algoType), algoType, null)
			};
		}
	}
}
