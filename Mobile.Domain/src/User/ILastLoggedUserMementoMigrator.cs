/*
 * Migrates last-logged user data to an account id memento when needed, using the user's accounts
 * and user id.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.User
{
    public interface ILastLoggedUserMementoMigrator
    {
        void MigrateToCidReaderAccountIdMementoIfNeeded(IEnumerable<ICIdTraderAccount> accounts, long userId);
    }
}
