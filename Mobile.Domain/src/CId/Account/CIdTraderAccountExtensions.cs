using Mobile.Domain.Account;
using Mobile.Domain.Extensions;

namespace Mobile.Domain.CId.Account
{
    public static class CIdTraderAccountExtensions
    {
        /// <summary>
        /// The same trading account on the server: the same login of the same broker and
        /// environment.
        /// </summary>
        public static bool IsSameAccount(this ICIdTraderAccount account, ICIdTraderAccount other)
        {
            return other != null && account.TraderLogin == other.TraderLogin && account.BrokerName == other.BrokerName &&
                   account.Environment == other.Environment;
        }

        /// <summary>Live for a "live" (or "real") environment, Demo for anything else, including none.</summary>
        public static EnvironmentType GetEnvironmentTypeOrDefault(this ICIdTraderAccount account)
        {
            var environment = account?.Environment;
            return string.Equals(environment, "live", System.StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(environment, "real", System.StringComparison.OrdinalIgnoreCase)
                ? EnvironmentType.Live
                : EnvironmentType.Demo;
        }

        /// <summary>The account's name, or its login when it has no name.</summary>
        public static string GetAccountText(this ICIdTraderAccount account)
        {
            return string.IsNullOrEmpty(account.AccountName) ? account.TraderLogin.ToString() : account.AccountName;
        }

        /// <summary>For example "Live 1234567".</summary>
        public static string GetEnvironmentAndLoginFormatted(this ICIdTraderAccount account)
        {
            return $"{(account.GetEnvironmentTypeOrDefault() == EnvironmentType.Live).IsLiveToLocalizedDemoOrLive()} {account.TraderLogin}";
        }
    }
}
