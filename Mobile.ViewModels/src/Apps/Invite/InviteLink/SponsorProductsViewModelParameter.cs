/*
 * Declares an empty record used as SponsorProductsViewModel's page parameter type.
 */
namespace Mobile.ViewModels.Apps.Invite.InviteLink
{
    public record SponsorProductsViewModelParameter;
}
