namespace Mobile.Domain.Social
{
    /// <summary>
    /// What the inviting partner set: where account creation, deposit and withdrawal lead, and whether
    /// the partner's profile is shown.
    /// </summary>
    public interface ISponsorSettings
    {
        bool LiveAccountCreationRedirect { get; }
        bool DemoAccountCreationRedirect { get; }
        bool DepositRedirect { get; }
        bool WithdrawalRedirect { get; }
        bool ShowMyPartnerProfileSection { get; }
        bool IsAvailable { get; }
    }

    public sealed record SponsorSettings(
        bool LiveAccountCreationRedirect,
        bool DemoAccountCreationRedirect,
        bool DepositRedirect,
        bool WithdrawalRedirect,
        bool ShowMyPartnerProfileSection) : ISponsorSettings
    {
        public bool IsAvailable => ShowMyPartnerProfileSection;
    }
}
