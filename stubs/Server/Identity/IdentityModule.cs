// Stand-in server (stubs/Server): the hub's identity side. Sign-up creates a user (kept in users.json), log-in checks
// the password, a saved token signs in again, forgot password answers known e-mails, log-out revokes the token; the
// signed-in user's trader accounts are listed (with those shared with them, see AccountEditModule), a demo account is created on request (and pushed as an update), and a
// trader account's token is handed out for the trading login.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;
using Core.Protobuf.Social;

namespace Server.Identity
{
    public sealed class IdentityModule : IServerModule
    {
        public const string AuthFailure = "CH_PELLARO_AUTH_FAILURE";
        public const string NotFound = "CH_PELLARO_NOT_FOUND";
        private const long DemoBalanceInCents = 10_000_00;
        /// <summary>The profile's in-app rules (JSON under "rules"): the broker sets none, so no ribbon is shown.</summary>
        private const string InAppRules = "{\"rules\":{}}";
        private readonly ServerState _state;

        public IdentityModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher dispatcher)
        {
            // An empty version accepts every application version.
            dispatcher.On<ProtoCIDAllowedApplicationVersionReq>((connection, request, id) => connection.Send(new ProtoCIDAllowedApplicationVersionRes { ApplicationVersion = "" }, id));
            dispatcher.On<ProtoCHCreatePellaroReq>(SignUp);
            dispatcher.On<ProtoCHAuthPellaroReq>(LogIn);
            dispatcher.On<ProtoCHPellaroTokenAuthReq>(LogInWithToken);
            dispatcher.On<ProtoCIDResetPellaroPasswordReq>(ForgotPassword);
            dispatcher.On<ProtoCHRevokePellaroAuthTokenReq>(LogOut);
            dispatcher.On<ProtoCHPellaroTraderAccountListReq>(ListAccounts);
            dispatcher.On<ProtoCHCreateDemoTraderAccountReq>(CreateDemoAccount);
            dispatcher.On<ProtoCHGetTraderAccountAuthTokenReq>(GetTraderToken);
            dispatcher.On<ProtoSLAlgoKeyReq>(GetAlgoKey);
            // The app's session data (before and after sign-in) is taken and not kept.
            dispatcher.On<ProtoCIDSessionDataReq>((connection, request, id) => connection.Send(new ProtoCIDSessionDataRes(), id));
        }

        private void SignUp(Connection connection, ProtoCHCreatePellaroReq request, string id)
        {
            var email = request.Email?.Trim() ?? "";
            if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            {
                connection.SendError(id, "CH_EMAIL_INVALID", "The e-mail address is not valid");
                return;
            }
            if (string.IsNullOrEmpty(request.Password) || request.Password.Length < 5)
            {
                connection.SendError(id, "CH_PASSWORD_INVALID", "The password must have at least 5 characters");
                return;
            }
            if (_state.FindUser(email) != null)
            {
                connection.SendError(id, "CH_EMAIL_ALREADY_EXISTS", "A user with this e-mail already exists");
                return;
            }
            var user = NewUser(_state, email, request.Password, request.PreferredLanguage);
            connection.User = user;
            connection.Send(new ProtoCHCreatePellaroRes { PellaroProfile = Profile(user, true) }, id);
        }

        /// <summary>A user signed up with that e-mail (and password, none for a Google or Facebook sign-up), saved.</summary>
        public static User NewUser(ServerState state, string email, string password, string preferredLanguage)
        {
            var user = new User
            {
                Id = state.NextId(),
                Email = email,
                Password = password,
                Nickname = email.Substring(0, email.IndexOf('@')),
                AuthToken = NewToken(),
                CreatedMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                PreferredLanguage = preferredLanguage ?? "en"
            };
            state.Users.Add(user);
            state.Save();
            Log.Line($"signed up {email}");
            return user;
        }

        private void LogIn(Connection connection, ProtoCHAuthPellaroReq request, string id)
        {
            var user = _state.FindUser(request.Login?.Trim()) ?? _state.Users.FirstOrDefault(u => u.Nickname == request.Login);
            if (user == null || user.Password != request.Password)
            {
                connection.SendError(id, AuthFailure, "Incorrect e-mail or password");
                return;
            }
            user.AuthToken = user.AuthToken ?? NewToken();
            _state.Save();
            connection.User = user;
            connection.Send(new ProtoCHAuthPellaroRes { PellaroProfile = Profile(user, request.KeepLoggedIn) }, id);
        }

        private void LogInWithToken(Connection connection, ProtoCHPellaroTokenAuthReq request, string id)
        {
            var user = string.IsNullOrEmpty(request.AuthToken) ? null : _state.Users.FirstOrDefault(u => u.AuthToken == request.AuthToken);
            if (user == null)
            {
                connection.SendError(id, AuthFailure, "The saved sign-in has expired; please log in again");
                return;
            }
            connection.User = user;
            connection.Send(new ProtoCHPellaroTokenAuthRes { PellaroProfile = Profile(user, true) }, id);
        }

        private void ForgotPassword(Connection connection, ProtoCIDResetPellaroPasswordReq request, string id)
        {
            if (_state.FindUser(request.Email?.Trim()) == null)
            {
                connection.SendError(id, NotFound, "No user has this e-mail");
                return;
            }
            Log.Line($"password reset asked for {request.Email} (no mail is sent by the stand-in)");
            connection.Send(new ProtoCIDResetPellaroPasswordRes(), id);
        }

        private void LogOut(Connection connection, ProtoCHRevokePellaroAuthTokenReq request, string id)
        {
            var user = connection.RequireUser(id);
            if (user == null)
            {
                return;
            }
            user.AuthToken = null;
            _state.Save();
            connection.User = null;
            connection.Send(new ProtoCHRevokePellaroAuthTokenRes(), id);
        }

        private void ListAccounts(Connection connection, ProtoCHPellaroTraderAccountListReq request, string id)
        {
            var user = connection.RequireUser(id);
            if (user != null)
            {
                var response = new ProtoCHPellaroTraderAccountListRes();
                response.PellaroTraderAccount.AddRange(AccountEditModule.Listed(_state, user).Select(listed => ToProto(listed.Account, listed.Owner)));
                connection.Send(response, id);
            }
        }

        private void CreateDemoAccount(Connection connection, ProtoCHCreateDemoTraderAccountReq request, string id)
        {
            var user = connection.RequireUser(id);
            if (user == null)
            {
                return;
            }
            var number = _state.NextId();
            var account = new TraderAccount
            {
                Id = number,
                Login = number,
                Token = NewToken(),
                // The deposit chosen on the form; the app's own first account asks for none.
                Balance = request.Balance > 0 ? request.Balance : DemoBalanceInCents,
                RegistrationMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            }.Chosen(request.DepositCurrency, request.Leverage, request.TraderAccountType == ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_NETTING);
            user.Accounts.Add(account);
            _state.Save();
            Log.Line($"demo account {account.Login} ({account.DepositCurrency}, 1:{account.Leverage}, {(account.Netted ? "netting" : "hedging")}) created for {user.Email}");
            connection.Send(new ProtoCHCreateDemoTraderAccountRes(), id);
            PushAdded(_state, user, account);
        }

        /// <summary>A new account of the user, pushed to the user's hub connections (the app waits for it to log in to it).</summary>
        public static void PushAdded(ServerState state, User user, TraderAccount account)
        {
            foreach (var hub in state.Connections.Where(c => c.Kind == ConnectionKind.Hub && c.User == user))
            {
                hub.Send(new ProtoCHTraderAccountUpdateEvent { Action = ProtoCHTraderAccountUpdateAction.Added, PellaroTraderAccount = ToProto(account, user) });
            }
            // Its first account makes an invited user one of the sponsor's active invited traders.
            var sponsor = state.Users.FirstOrDefault(u => u.Id == user.SponsorUserId);
            if (sponsor != null && user.Accounts.Count == 1)
            {
                EventFeed.Push(state, sponsor, new ProtoSLNewInvitedTraderEvent());
            }
        }

        private void GetTraderToken(Connection connection, ProtoCHGetTraderAccountAuthTokenReq request, string id)
        {
            var user = connection.RequireUser(id);
            var account = user == null ? null : AccountEditModule.Listed(_state, user).Select(listed => listed.Account).FirstOrDefault(a => a.Id == request.PellaroTraderAccountId);
            if (account == null && connection.User != null)
            {
                connection.SendError(id, "CH_TRADER_ACCOUNT_NOT_FOUND", "No such trader account");
            }
            else if (account != null)
            {
                connection.Send(new ProtoCHGetTraderAccountAuthTokenRes { AuthToken = account.Token }, id);
            }
        }

        private void GetAlgoKey(Connection connection, ProtoSLAlgoKeyReq request, string id)
        {
            var user = connection.RequireUser(id);
            if (user != null)
            {
                user.AlgoKey = user.AlgoKey ?? Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
                _state.Save();
                connection.Send(new ProtoSLAlgoKeyRes { Key = user.AlgoKey }, id);
            }
        }

        public static ProtoCHPellaroProfile Profile(User user, bool saveAuthToken)
        {
            return new ProtoCHPellaroProfile
            {
                PellaroStatus = ProtoCHPellaroStatus.PellaroStatusIncompleteSetupGatedAccessUserCreated,
                UserId = user.Id,
                Email = user.Email,
                Nickname = user.Nickname,
                AuthToken = user.AuthToken,
                UtcCreateTimestamp = user.CreatedMs,
                PreferredLanguage = user.PreferredLanguage,
                InAppRules = InAppRules,
                SaveAuthToken = saveAuthToken
            };
        }

        /// <summary>The account as the hub lists it; with its owner, whose nickname tells the user it is shared with whose it is.</summary>
        public static ProtoCHPellaroTraderAccount ToProto(TraderAccount account, User owner = null)
        {
            var proto = new ProtoCHPellaroTraderAccount
            {
                PellaroTraderAccountId = account.Id,
                // The app's name check reads the name's length, so an unnamed account has an empty one.
                AccountName = account.Name ?? "",
                IsHidden = account.IsHidden,
                SharedWith = account.SharedWith,
                OwnerNickname = owner?.Nickname,
                TraderLogin = account.Login,
                TraderId = account.Id,
                PlantId = account.PlantId,
                Environment = account.Environment,
                Balance = account.Balance,
                MoneyDigits = 2,
                Online = true,
                BrokerName = account.BrokerName,
                BrokerTitle = "Brightmoor",
                DepositCurrency = account.DepositCurrency,
                DepositCurrencyDigits = 2,
                Leverage = account.Leverage,
                Live = account.Live,
                TraderRegistrationTimestamp = account.RegistrationMs,
                UtcCreateTimestamp = account.RegistrationMs,
                AccountStatus = ProtoCHTraderAccountStatus.Active,
                AccountAccessRights = ProtoCHAccessRights.FullAccess,
                GroupEnabled = true,
                TraderToken = account.Token,
                TraderAccountType = account.Netted ? ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_NETTING : ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_HEDGED
            };
            if (account.ParentAccountId > 0)
            {
                // A copying's own account: it belongs to its parent and copies no strategy itself.
                proto.SubaccountOf = account.ParentAccountId;
                proto.IsFollowingDisabledInGroup = true;
            }
            return proto;
        }

        public static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
    }
}
