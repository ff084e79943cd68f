// Stand-in server (stubs/Server): a user of the hub and the trader accounts it owns, as kept in users.json.
// Both are partial, so that a module can keep more per user or per account in its own folder (public properties
// are saved with them).
using System.Collections.Generic;

namespace Server
{
    public sealed partial class User
    {
        public long Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Nickname { get; set; }
        /// <summary>The token that signs in without a password (saved by the app when it keeps the user logged in).</summary>
        public string AuthToken { get; set; }
        public long CreatedMs { get; set; }
        public string PreferredLanguage { get; set; } = "en";
        /// <summary>The key of the user's algo files (asked for after sign-in).</summary>
        public string AlgoKey { get; set; }
        public List<TraderAccount> Accounts { get; set; } = new List<TraderAccount>();
    }

    public sealed partial class TraderAccount
    {
        /// <summary>The hub's id of the account (pellaroTraderAccountId); also the trader id on the trading socket.</summary>
        public long Id { get; set; }
        public long Login { get; set; }
        /// <summary>The token the trading socket authorizes with.</summary>
        public string Token { get; set; }
        public string BrokerName { get; set; } = "brightmoor";
        public string PlantId { get; set; } = "brightmoor";
        /// <summary>The proxy list's env_name the account trades on ("demo" or "live").</summary>
        public string Environment { get; set; } = "demo";
        public bool Live { get; set; }
        /// <summary>Balance in cents of the deposit currency.</summary>
        public long Balance { get; set; }
        public long BalanceVersion { get; set; }
        public string DepositCurrency { get; set; } = "USD";
        /// <summary>Leverage as 1:N.</summary>
        public int Leverage { get; set; } = 100;
        public long RegistrationMs { get; set; }
        /// <summary>An introducing broker's account (the broker approved its partner request).</summary>
        public bool IsPartner { get; set; }
        /// <summary>A netting account (else hedging): it holds one position per symbol.</summary>
        public bool Netted { get; set; }
        /// <summary>The name its owner gave it (none: the app shows the login).</summary>
        public string Name { get; set; }
        public bool IsHidden { get; set; }
        /// <summary>The e-mail of the user its owner shares it with, or null.</summary>
        public string SharedWith { get; set; }

        /// <summary>A new account takes the deposit currency, leverage and type that the app's creation request names (one it leaves out stays as is).</summary>
        public TraderAccount Chosen(string depositCurrency, int leverage, bool netted)
        {
            DepositCurrency = depositCurrency ?? DepositCurrency;
            Leverage = leverage > 0 ? leverage : Leverage;
            Netted = netted;
            return this;
        }
    }
}
