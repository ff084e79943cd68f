/*
 * Outcome of a trader account creation request. A success carries an auth token and the created
 * account; a failure carries an error.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;

namespace Mobile.Domain.Account
{
    public class CreateTraderAccountPromiseResult : ServerResult
    {
        /// <summary>
        /// The constructors are private, so results come only from SuccessResult and Fail.
        /// </summary>
        CreateTraderAccountPromiseResult(string authToken, ICIdTraderAccount cIdTraderAccount) : base(true)
        {
            AuthToken = authToken;
            ICIdTraderAccount = cIdTraderAccount;
        }

        /// <summary>
        /// A failed result leaves AuthToken and the account at null.
        /// </summary>
        CreateTraderAccountPromiseResult(Error error) : base(false, error)
        {
        }

        public string AuthToken { get; }
        public ICIdTraderAccount ICIdTraderAccount { get; }

        public static CreateTraderAccountPromiseResult SuccessResult(string authToken, ICIdTraderAccount cIdTraderAccount)
        {
            return new CreateTraderAccountPromiseResult(authToken, cIdTraderAccount);
        }

        public static CreateTraderAccountPromiseResult Fail(Error error)
        {
            return new CreateTraderAccountPromiseResult(error);
        }
    }
}
