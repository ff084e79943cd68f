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
    }
}
