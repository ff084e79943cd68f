/*
 * Parses a leverage string by trimming it, checking an optional "1:" prefix, and reading the rest
 * as a positive invariant-culture integer.
 */
using System.Globalization;

namespace Mobile.ViewModels.CreateAccount.Live
{
	/// <summary>
	/// Reads a leverage written as "1:100" or "100"; anything else gives null.
	/// </summary>
	public class AccountLeverageParser : IAccountLeverageParser
	{
		public int? TryParse(string accountLeverage)
		{
			if (string.IsNullOrWhiteSpace(accountLeverage))
			{
				return null;
			}

			var text = accountLeverage.Trim();
			var separatorIndex = text.IndexOf(':');
			if (separatorIndex >= 0)
			{
				// " 1 : 200" passes and gives 200, while "2:200" gives null.
				if (text.Substring(0, separatorIndex).Trim() != "1")
				{
					return null;
				}

				text = text.Substring(separatorIndex + 1).Trim();
			}

			// NumberStyles.None rejects signs and thousands separators, and zero fails the
			// positive check.
			return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out var leverage) && leverage > 0 ? leverage : (int?)null;
		}
	}
}
