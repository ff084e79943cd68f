/*
 * Supplies the view-model types for the login and sign-up screens.
 */
using System;

namespace Mobile.Infrastructure.Connection
{
	public interface ILoginScreenTypesProvider
	{
		Type LoginViewModelType { get; }
		
		Type SignUpViewModelType { get; }
	}
}
