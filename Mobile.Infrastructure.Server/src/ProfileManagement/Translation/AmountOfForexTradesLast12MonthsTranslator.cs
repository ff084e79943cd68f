/*
 * Maps the forex-trade-count answer between its protobuf enum and the domain wrapper in both
 * directions. NotSpecified is the fallback whenever a value cannot be matched.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IAmountOfForexTradesLast12MonthsTranslator) })]
	public class AmountOfForexTradesLast12MonthsTranslator : IAmountOfForexTradesLast12MonthsTranslator
	{
		public IAmountOfForexTradesLast12Months ToDomain(ProtoCIDPellaroAmountOfForexTradesLast12Months forexExperienceInYears)
		{
			// Any proto value not listed here falls to NotSpecified rather than throwing.
			switch (forexExperienceInYears)
			{
				case ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountNotSpecified:
					return AmountOfForexTradesLast12Months.NotSpecified;
				case ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountNone:
					return AmountOfForexTradesLast12Months.None;
				case ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountFrom1to5:
					return AmountOfForexTradesLast12Months.From1To5;
				case ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountFrom6to20:
					return AmountOfForexTradesLast12Months.From6To20;
				case ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountFrom21to50:
					return AmountOfForexTradesLast12Months.From21To50;
				case ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountMoreThan50:
					return AmountOfForexTradesLast12Months.MoreThan50;
				default:
					return AmountOfForexTradesLast12Months.NotSpecified;
			}
		}

		public ProtoCIDPellaroAmountOfForexTradesLast12Months ToProto(IAmountOfForexTradesLast12Months forexExperienceInYears)
		{
			// A null wrapper and a wrapper without a value both leave value empty and end at
			// NotSpecified below.
			var value = forexExperienceInYears?.Value;
			if (value.HasValue)
			{
				switch (value.Value)
				{
					case Enums.AmountOfForexTradesLast12Months.MoreThan50:
						return ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountMoreThan50;
					case Enums.AmountOfForexTradesLast12Months.None:
						return ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountNone;
					case Enums.AmountOfForexTradesLast12Months.From1To5:
						return ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountFrom1to5;
					case Enums.AmountOfForexTradesLast12Months.From6To20:
						return ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountFrom6to20;
					case Enums.AmountOfForexTradesLast12Months.From21To50:
						return ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountFrom21to50;
				}
			}

			// This is the shared result for null input and for unmatched domain values.
			return ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountNotSpecified;
		}
	}
}
