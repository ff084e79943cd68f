namespace Mobile.Domain.Social
{
    /// <summary>
    /// The partner who invited the trader: the broker referral link, the partner's nickname and settings.
    /// </summary>
    public interface ISponsorInfo
    {
        string BrokerReferralLink { get; }

        string PartnerNickname { get; }

        ISponsorSettings SponsorSettings { get; }

        /// <summary>True when the sponsor gave a referral link to invite with.</summary>
        bool IsAvailable { get; }
    }

    public sealed class SponsorInfo : ISponsorInfo
    {
        public SponsorInfo(string brokerReferralLink, string partnerNickname, ISponsorSettings sponsorSettings)
        {
            BrokerReferralLink = brokerReferralLink;
            PartnerNickname = partnerNickname;
            SponsorSettings = sponsorSettings;
        }

        public string BrokerReferralLink { get; }

        public string PartnerNickname { get; }

        public ISponsorSettings SponsorSettings { get; }

        public bool IsAvailable => !string.IsNullOrEmpty(BrokerReferralLink);
    }
}
