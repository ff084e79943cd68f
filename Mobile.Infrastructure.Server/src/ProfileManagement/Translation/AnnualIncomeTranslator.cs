using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// The class holds no fields, so one shared instance can serve every caller.
	/// </summary>
	[Export(InstanceKind.SingleInstance, new[] { typeof(IAnnualIncomeTranslator) })]
	public class AnnualIncomeTranslator : IAnnualIncomeTranslator
	{
		// Not-specified is modelled as a null band with isNotSpecified set to true, not as a band
		// of its own. Proto values 1 to 7 map to the income bands in ascending order, for example
		// AnnualIncome3 maps to From30KTo50K.
		public IAnnualIncome ToDomain(ProtoCIDPellaroAnnualIncome proto)
		{
			switch (proto)
			{
				case ProtoCIDPellaroAnnualIncome.AnnualIncomeNotSpecified:
					// ToProto maps this null band back to AnnualIncomeNotSpecified, so
					// not-specified survives a round trip.
					return new AnnualIncome(null, isBlank: true);
				case ProtoCIDPellaroAnnualIncome.AnnualIncome1:
					return new AnnualIncome(Domain.ProfileManagement.Enums.AnnualIncome.From0To15K, false);
				case ProtoCIDPellaroAnnualIncome.AnnualIncome2:
					return new AnnualIncome(Domain.ProfileManagement.Enums.AnnualIncome.From15KTo30K, false);
				case ProtoCIDPellaroAnnualIncome.AnnualIncome3:
					return new AnnualIncome(Domain.ProfileManagement.Enums.AnnualIncome.From30KTo50K, false);
				case ProtoCIDPellaroAnnualIncome.AnnualIncome4:
					return new AnnualIncome(Domain.ProfileManagement.Enums.AnnualIncome.From50KTo75K, false);
				case ProtoCIDPellaroAnnualIncome.AnnualIncome5:
					return new AnnualIncome(Domain.ProfileManagement.Enums.AnnualIncome.From75KTo100K, false);
				case ProtoCIDPellaroAnnualIncome.AnnualIncome6:
					return new AnnualIncome(Domain.ProfileManagement.Enums.AnnualIncome.From100KTo250K, false);
				case ProtoCIDPellaroAnnualIncome.AnnualIncome7:
					return new AnnualIncome(Domain.ProfileManagement.Enums.AnnualIncome.MoreThan250K, false);
				// Unrecognised proto values are treated like AnnualIncomeNotSpecified.
				default:
					// On a round trip an unrecognised value comes back as
					// AnnualIncomeNotSpecified, not as the value that came in.
					return new AnnualIncome(null, isBlank: true);
			}
		}

		public ProtoCIDPellaroAnnualIncome ToProto(IAnnualIncome value)
		{
			// A null wrapper gives a null band, so null input is handled the same way as a blank
			// wrapper.
			var annualIncomeValue = value?.Value;
			if (annualIncomeValue.HasValue)
			{
				switch (annualIncomeValue.Value)
				{
					case Domain.ProfileManagement.Enums.AnnualIncome.From0To15K:
						return ProtoCIDPellaroAnnualIncome.AnnualIncome1;
					case Domain.ProfileManagement.Enums.AnnualIncome.From15KTo30K:
						return ProtoCIDPellaroAnnualIncome.AnnualIncome2;
					case Domain.ProfileManagement.Enums.AnnualIncome.From30KTo50K:
						return ProtoCIDPellaroAnnualIncome.AnnualIncome3;
					case Domain.ProfileManagement.Enums.AnnualIncome.From50KTo75K:
						return ProtoCIDPellaroAnnualIncome.AnnualIncome4;
					case Domain.ProfileManagement.Enums.AnnualIncome.From75KTo100K:
						return ProtoCIDPellaroAnnualIncome.AnnualIncome5;
					case Domain.ProfileManagement.Enums.AnnualIncome.From100KTo250K:
						return ProtoCIDPellaroAnnualIncome.AnnualIncome6;
					case Domain.ProfileManagement.Enums.AnnualIncome.MoreThan250K:
						return ProtoCIDPellaroAnnualIncome.AnnualIncome7;
				}
			}

			// The blank flag is never read here; only the band decides the result.
			return ProtoCIDPellaroAnnualIncome.AnnualIncomeNotSpecified;
		}
	}
}
