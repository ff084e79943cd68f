/*
 * Gives the final URLs for account creation per environment, My ELRONEX and quick deposit, each
 * built with a one-time token.
 */
using Mobile.Domain.Account;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexUrlsProvider
	{
		string GetCreateAccountUrl(EnvironmentType environmentType, string oneTimeToken);

		string GetMyELRONEXUrl(string oneTimeToken);

		string GetQuickDepositUrl(string oneTimeToken);
	}
}
