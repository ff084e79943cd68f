/*
 * Creates a demo account and logs in, returning a promise of the authentication result. It can be
 * cancelled through the public token.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount
{
	public interface IAutoCreateDemoAccountService
	{
		IPromise<AuthenticationActionResult> CreateAndLogIn(IPublicCancellationToken publicCancellationToken);
	}
}
