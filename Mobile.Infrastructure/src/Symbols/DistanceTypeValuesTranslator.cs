/*
 * Converts an integer distance from the server into a decimal for the domain, choosing the
 * conversion by distance type. Point values pass through unchanged, percentage values go through
 * ToMoneyFromCents, and any other type throws. The UInt32 overload widens to Int64 and reuses the
 * same switch.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Mobile.Infrastructure.Server.Symbols;

namespace Mobile.Infrastructure.Symbols
{
	/// <summary>
	///     Класс, переводящий distance-значения между серверным и клиентским представлениями, в соответствии с типом distance
	/// </summary>
	[Export(typeof(IDistanceValuesTranslator))]
	public class DistanceTypeValuesTranslator : IDistanceValuesTranslator
	{
		public Decimal ToDomainByDistanceType(Int64 protoValue, ProtoSymbolDistanceType distanceType)
		{
			switch (distanceType)
			{
				case ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_POINTS:
				{
					return protoValue;
				}

				case ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_PERCENTAGE:
				{
					return protoValue.ToMoneyFromCents();
				}

				default:
				{
					// Unknown or newly added enum values throw here instead of being converted
					// with a guessed scale.
					throw new ArgumentOutOfRangeException(nameof(distanceType), distanceType, null);
				}
			}
		}

		public Decimal ToDomainByDistanceType(UInt32 protoValue, ProtoSymbolDistanceType distanceType)
		{
			return ToDomainByDistanceType((Int64)protoValue, distanceType);
		}
	}
}
