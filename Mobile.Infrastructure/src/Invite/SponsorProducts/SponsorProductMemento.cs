/*
 * Holds the selected sponsor product, by product type and id, for persistence.
 */
using Mobile.Domain.Invite.SponsorProducts;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
    public class SponsorProductMemento
    {
        public SponsorProductType SelectedProductType { get; set; }

        public long SelectedProductId { get; set; }
    }
}
