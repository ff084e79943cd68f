/*
 * Maps the amount-of-trades answer between its protobuf enum and the domain wrapper in both
 * directions. NotSpecified is used wherever no mapping applies.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IAmountOfTradesQuestionTranslator) })]
	public class AmountOfTradesQuestionTranslator : IAmountOfTradesQuestionTranslator
	{
		public IAmountOfTradesQuestion ToDomain(ProtoCIDPellaroKycAmountOfTradesQuestion amountOfTradesQuestion)
		{
			// Unlisted proto values fall to NotSpecified rather than being reported.
			switch (amountOfTradesQuestion)
			{
				case ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionNotSpecified:
					return AmountOfTradesQuestion.NotSpecified;
				case ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionMoreThan40Times:
					return AmountOfTradesQuestion.MoreThan40Times;
				case ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionFrom20To30Times:
					return AmountOfTradesQuestion.From20To30Times;
				case ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionUpTo20Times:
					return AmountOfTradesQuestion.UpTo20Times;
				case ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionNever:
					return AmountOfTradesQuestion.Never;
				default:
					return AmountOfTradesQuestion.NotSpecified;
			}
		}

		public ProtoCIDPellaroKycAmountOfTradesQuestion ToProto(IAmountOfTradesQuestion amountOfTradesQuestion)
		{
			// The wrapper holds a value of the domain AmountOfTrades enum. A null wrapper or an
			// empty value skips the switch.
			var amountOfTradesQuestionValue = amountOfTradesQuestion?.Value;
			if (amountOfTradesQuestionValue.HasValue)
			{
				switch (amountOfTradesQuestionValue.Value)
				{
					case AmountOfTrades.Never:
						return ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionNever;
					case AmountOfTrades.UpTo20Times:
						return ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionUpTo20Times;
					case AmountOfTrades.From20To30Times:
						return ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionFrom20To30Times;
					case AmountOfTrades.MoreThan40Times:
						return ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionMoreThan40Times;
				}
			}

			return ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionNotSpecified;
		}
	}
}
