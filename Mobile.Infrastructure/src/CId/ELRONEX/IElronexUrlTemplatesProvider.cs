/*
 * Gives raw URL templates for account creation, chosen per environment and token flag, and for My
 * ELRONEX and quick deposit.
 */
using Mobile.Domain.Account;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexUrlTemplatesProvider
	{
		string GetCreateAccountUrlTemplate(EnvironmentType environmentType, bool withToken);

		string GetMyELRONEXUrlTemplate();

		string GetQuickDepositUrlTemplate();
	}
}
