// Stand-in server (stubs/Server): the hub's side of Manage trading accounts, as the broker keeps it. A trader account
// has a name and a hidden flag; its owner shares it with another signed-up user (by e-mail or nickname), who then lists
// it as shared with them, and the owner revokes or the other user declines that access. Each change is answered and
// pushed to the hub connections of the users who list the account, as the app's other account changes are.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;

namespace Server.Identity
{
    public sealed class AccountEditModule : IServerModule
    {
        private const string AccountNotFound = "CH_PELLARO_TRADER_ACCOUNT_NOT_FOUND";
        private readonly ServerState _state;

        public AccountEditModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoCIDSetPellaroTraderAccountNameReq>(Rename);
            dispatcher.On<ProtoCIDHidePellaroTraderAccountReq>(Hide);
            dispatcher.On<ProtoCHShareAccountAccessReq>(Share);
            dispatcher.On<ProtoCHRevokeSharedAccountAccessReq>(Revoke);
        }

        /// <summary>The accounts the user lists: their own, then those shared with them, each with its owner.</summary>
        public static IEnumerable<(TraderAccount Account, User Owner)> Listed(ServerState state, User user)
        {
            return user.Accounts.Select(account => (account, user))
                .Concat(state.Users.SelectMany(owner => owner.Accounts.Where(account => IsSharedWith(account, user)).Select(account => (account, owner))));
        }

        private static bool IsSharedWith(TraderAccount account, User user) => string.Equals(account.SharedWith, user.Email, StringComparison.OrdinalIgnoreCase);

        private void Rename(Connection connection, ProtoCIDSetPellaroTraderAccountNameReq request, string id)
        {
            var user = connection.RequireUser(id);
            var account = user?.Accounts.FirstOrDefault(a => a.Id == request.PellaroTraderAccountId);
            if (user == null || Refused(connection, id, account))
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(request.AccountName))
            {
                connection.SendError(id, "CH_ACCOUNT_NAME_EMPTY", "The account name is empty");
                return;
            }
            account.Name = request.AccountName;
            Changed(connection, id, new ProtoCIDSetPellaroTraderAccountNameRes(), user, account);
        }

        private void Hide(Connection connection, ProtoCIDHidePellaroTraderAccountReq request, string id)
        {
            var user = connection.RequireUser(id);
            var (account, owner) = user == null ? default : Listed(_state, user).FirstOrDefault(listed => listed.Account.Id == request.PellaroTraderAccountId);
            if (user == null || Refused(connection, id, account))
            {
                return;
            }
            account.IsHidden = request.IsHidden;
            Changed(connection, id, new ProtoCIDHidePellaroTraderAccountRes(), owner, account);
        }

        private void Share(Connection connection, ProtoCHShareAccountAccessReq request, string id)
        {
            var user = connection.RequireUser(id);
            var account = user?.Accounts.FirstOrDefault(a => a.Id == request.PellaroTraderAccountId);
            if (user == null || Refused(connection, id, account))
            {
                return;
            }
            var partner = _state.FindUser(request.ShareWith?.Trim()) ?? _state.Users.FirstOrDefault(u => u.Nickname == request.ShareWith);
            if (partner == null || partner == user)
            {
                connection.SendError(id, IdentityModule.NotFound, "No other user has this e-mail or nickname");
                return;
            }
            var previous = _state.Users.FirstOrDefault(u => IsSharedWith(account, u));
            account.SharedWith = partner.Email;
            Log.Line($"account {account.Login} of {user.Email} shared with {partner.Email}");
            Changed(connection, id, new ProtoCHShareAccountAccessRes(), user, account);
            if (previous != null && previous != partner)
            {
                Push(previous, ProtoCHTraderAccountUpdateAction.Removed, account, user);
            }
            Push(partner, ProtoCHTraderAccountUpdateAction.Added, account, user);
        }

        /// <summary>The owner revokes the access that they gave; the user it was shared with declines it.</summary>
        private void Revoke(Connection connection, ProtoCHRevokeSharedAccountAccessReq request, string id)
        {
            var user = connection.RequireUser(id);
            var (account, owner) = user == null ? default : Listed(_state, user).FirstOrDefault(listed => listed.Account.Id == request.PellaroTraderAccountId);
            if (user == null || Refused(connection, id, account?.SharedWith == null ? null : account))
            {
                return;
            }
            var partner = _state.Users.FirstOrDefault(u => IsSharedWith(account, u));
            account.SharedWith = null;
            Log.Line($"access of {partner?.Email} to account {account.Login} of {owner.Email} {(user == owner ? "revoked" : "declined")}");
            Changed(connection, id, new ProtoCHRevokeSharedAccountAccessRes(), owner, account);
            if (partner != null)
            {
                Push(partner, ProtoCHTraderAccountUpdateAction.Removed, account, owner);
            }
        }

        /// <summary>Answers with the account-not-found error when there is no such account for the user.</summary>
        private static bool Refused(Connection connection, string id, TraderAccount account)
        {
            if (account == null)
            {
                connection.SendError(id, AccountNotFound, "No such trader account");
            }
            return account == null;
        }

        /// <summary>Keeps the change, answers the request and tells the owner and the user the account is shared with.</summary>
        private void Changed(Connection connection, string id, Core.Protobuf.Common.IHasPayloadType response, User owner, TraderAccount account)
        {
            _state.Save();
            connection.Send(response, id);
            foreach (var listing in _state.Users.Where(u => u == owner || IsSharedWith(account, u)))
            {
                Push(listing, ProtoCHTraderAccountUpdateAction.Changed, account, owner);
            }
        }

        private void Push(User user, ProtoCHTraderAccountUpdateAction action, TraderAccount account, User owner)
        {
            EventFeed.Push(_state, user, new ProtoCHTraderAccountUpdateEvent { Action = action, PellaroTraderAccount = IdentityModule.ToProto(account, owner) });
        }
    }
}
