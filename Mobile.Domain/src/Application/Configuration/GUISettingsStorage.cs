/*
 * Mutable record of a broker's GUI settings: a version, a format number, a broker name and one raw
 * byte array per settings section. Nothing in this type parses the sections. TryGetValue lets a
 * single stored set act as a one-entry lookup keyed by broker name.
 */
namespace Mobile.Domain.Application.Configuration
{
    public class GUISettingsStorage
    {
        public string Version { get; set; }
        public int Format { get; set; }
        public string ImmutableSimplifiedBrokerName { get; set; }
		
        public byte[] CreateDemoAccount { get; set; }
        public byte[] CreateLiveAccount { get; set; }
        public byte[] Charts { get; set; }
        public byte[] FundsManagement { get; set; }
        public byte[] PELLARO { get; set; }
        public byte[] Leverages { get; set; }
        public byte[] DepositCurrencies { get; set; }
        public byte[] Language { get; set; }
        public byte[] ProfileManagement { get; set; }
        public byte[] Partners { get; set; }
        public byte[] Jurisdiction { get; set; }
        public byte[] PopularMarketsPerCountry { get; set; }
        public byte[] ContactInformation { get; set; }
        public byte[] LiveDepositCurrencies { get; set; }
        public byte[] DemoDepositCurrencies { get; set; }
        public byte[] BrokerOAuth { get; set; }

        /// <summary>The embedded set, when it is the one of the given broker.</summary>
        public bool TryGetValue(string immutableSimplifiedBrokerName, out GUISettingsStorage storage)
        {
            // Names are compared ordinally ignoring case, so "Solsato" matches "solsato" and
            // yields this instance; two null names also match, and any mismatch gives null and
            // false.
            storage = string.Equals(ImmutableSimplifiedBrokerName, immutableSimplifiedBrokerName, System.StringComparison.OrdinalIgnoreCase) ? this : null;
            return storage != null;
        }
    }
}
