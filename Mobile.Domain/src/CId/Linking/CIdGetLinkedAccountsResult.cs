/*
 * Server result carrying linked trader accounts. The error constructor leaves Accounts as the
 * empty array, not null.
 */
namespace Mobile.Domain.CId.Linking
{
	using Connection;
	using Connection.Promises;
	using Domain.CId.Account;

	public class CIdGetLinkedAccountsResult : ServerResult
	{
		public ICIdTraderAccount[] Accounts { get; } = new ICIdTraderAccount[0];

		public CIdGetLinkedAccountsResult(ICIdTraderAccount[] accounts)
		{
			Accounts = accounts;
		}

		public CIdGetLinkedAccountsResult(Error error) : base(error)
		{
		}
	}
}
