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
    }
}
