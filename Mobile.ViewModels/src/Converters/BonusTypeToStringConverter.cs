/*
 * Maps a bonus type to its localized noun for display, through one shared instance, in one
 * direction only.
 */
using System;
using Core.Binding.Converters;
using Mobile.Domain.Bonuses;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public sealed class BonusTypeToStringConverter : ValueConverter<BonusType, string>
	{
		public static readonly BonusTypeToStringConverter Instance = new BonusTypeToStringConverter();

		private BonusTypeToStringConverter()
		{
		}

		protected override string TypedConvert(BonusType value, object parameter)
		{
			switch (value)
			{
				case BonusType.Deposit:
					return MobileStrings.DepositAsNoun;
				case BonusType.Withdrawal:
					return MobileStrings.WithdrawalAsNoun;
				default:
					// Any bonus type other than deposit or withdrawal, including a number cast to
					// the enum, throws instead of showing blank text.
					throw new ArgumentOutOfRangeException(nameof (value), value, null);
			}
		}
	}
}
