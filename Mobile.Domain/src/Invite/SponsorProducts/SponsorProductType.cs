/*
 * Sponsor product kinds 0–3; Algo is an alias for Automate, both 3.
 */
namespace Mobile.Domain.Invite.SponsorProducts
{
    public enum SponsorProductType
    {
        Platform,

        Strategy,

        SharedChart,

        Automate,
        Algo = Automate,
    }
}
