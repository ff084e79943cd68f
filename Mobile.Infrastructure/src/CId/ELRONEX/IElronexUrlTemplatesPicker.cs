/*
 * Chooses a URL template from open-account, My Elronex or deposit info. The open-account overload
 * also chooses by whether a token is used.
 */
using Mobile.Domain.Application.Configuration.Elronex;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexUrlTemplatesPicker
	{
		string PickUrlTemplate(IOpenAccountInfo openAccountInfo, bool withToken);

		string PickUrlTemplate(IMyElronexInfo myElronexInfo);

		string PickUrlTemplate(IDepositInfo openAccountInfo);
	}
}
