/*
 * Checks that TraderAccountsCacheManager saves the trader accounts as soon as the linked account
 * list grows. The persistence fake records the ids in the shared memento each time a
 * CidTraderAccountsMemento is saved. After a single Add, the test compares the last recorded id
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Persistence;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;
using Mobile.Infrastructure.Account;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;
using Mobile.Tests.Apps;
using Xunit;

namespace Mobile.Tests.Persistence
{
    public class TraderAccountsCacheTests
    {
        [Fact]
        public void AccountAddedToTheLiveListIsSavedToStorageAtOnce()
        {
            var translator = new CIdTraderAccountMementoTranslator();
            var memento = new CidTraderAccountsMemento();
            var saved = new List<long[]>();
            // Fake.Of answers "SaveMementoByTypeAsync" with this function, and args[0] is the
            // memento type. The ids are copied at call time because the memento is a single shared
            // object that later changes would alter.
            var persistence = Fake.Of<IPersistenceService>(("SaveMementoByTypeAsync", (Func<object[], object>)(args =>
            {
                if ((Type)args[0] == typeof(CidTraderAccountsMemento))
                    saved.Add(memento.TraderAccounts.Select(account => account.PellaroTraderAccountId).ToArray());
                return Task.CompletedTask;
            })));
            var accounts = new RepositoryItemsCollection<ICIdTraderAccount>(new[] { translator.Translate(new CIdTraderAccountMemento { PellaroTraderAccountId = 1002 }) });
            // The repository fake reports IsReady and exposes the live collection as
            // AllLinkedAccounts. The using declaration disposes the manager when the test ends.
            using var manager = new TraderAccountsCacheManager(new CidTraderAccountsPersistenceService(memento, translator, persistence),
                Fake.Of<IAccountsFromAllBrokersRepository>(("IsReady", true), ("AllLinkedAccounts", accounts)),
                Fake.Of<ICachedTraderAccountsFromAllBrokersRepository>(), Fake.Of<ICIdLoginPersistenceManager>(("IsAutoLoginNeededOnStart", true)));

            // Nothing is awaited after this Add, so the save must already have happened when Add
            // returns for the check below to pass.
            accounts.Add(translator.Translate(new CIdTraderAccountMemento { PellaroTraderAccountId = 1003 }));

            // LastOrDefault gives null when no save happened, so Equal then fails instead of the
            // test throwing.
            Assert.Equal(new long[] { 1002, 1003 }, saved.LastOrDefault());
        }
    }
}
