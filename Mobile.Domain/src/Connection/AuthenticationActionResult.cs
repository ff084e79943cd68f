/*
 * The chosen constructor sets the PromiseResult success flag. The account constructor marks
 * success, and the failure constructor marks failure and leaves TraderAccount null. The three
 * static instances are shared, ready-made failures for common reasons.
 */
using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Connection
{
    /// <summary>
    /// Outcome of an authentication: the trader account on success, else why it failed.
    /// </summary>
    public class AuthenticationActionResult : PromiseResult
    {
        public static readonly AuthenticationActionResult Unknown = new AuthenticationActionResult(ConnectionFailedResult.Unknown);
        public static readonly AuthenticationActionResult AuthenticationFailed = new AuthenticationActionResult(ConnectionFailedResult.AuthenticationFailed);
        public static readonly AuthenticationActionResult AccountNotFound = new AuthenticationActionResult(ConnectionFailedResult.AccountNotFound);

        /// <summary>
        /// On success, ConnectionFailedResult stays at its default value, Unknown, so read it only
        /// when the result failed.
        /// </summary>
        public AuthenticationActionResult(ICIdTraderAccount traderAccount) : base(true)
        {
            TraderAccount = traderAccount;
        }

        public AuthenticationActionResult(ConnectionFailedResult connectionFailedResult) : base(false)
        {
            ConnectionFailedResult = connectionFailedResult;
        }

        public ICIdTraderAccount TraderAccount { get; }

        public ConnectionFailedResult ConnectionFailedResult { get; }
    }
}
