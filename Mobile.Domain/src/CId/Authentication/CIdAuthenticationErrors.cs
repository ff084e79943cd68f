/*
 * Four Error subclasses for authentication outcomes. Each only forwards its error code and
 * description to the Error base constructor, so callers tell these failures apart by their type,
 * not by any extra data.
 */
namespace Mobile.Domain.CId.Authentication
{
	using Connection;

	public class CIdAuthenticationEmailBlacklistedError : Error
	{
		public CIdAuthenticationEmailBlacklistedError(string errorCode, string description) : base(errorCode, description)
		{
		}
	}
	
	public class CIdAuthenticationFailedError : Error
	{
		public CIdAuthenticationFailedError(string errorCode, string description) : base(errorCode, description)
		{
		}
	}

	public class CIdAuthenticationOAuthNewClientError : Error
	{
		public CIdAuthenticationOAuthNewClientError(string errorCode, string description) : base(errorCode, description)
		{
		}
	}

	public class CIdAuthenticationUnknownError : Error
	{
		public CIdAuthenticationUnknownError(string errorCode, string description) : base(errorCode, description)
		{
		}
	}
}
