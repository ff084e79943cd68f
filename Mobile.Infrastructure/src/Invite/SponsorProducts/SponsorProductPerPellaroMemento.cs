using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
    /// <summary>
    /// Adds no members; all storage comes from PerPellaroMementoBase.
    /// </summary>
    public class SponsorProductPerPellaroMemento : PerPellaroMementoBase<SponsorProductMemento>
    {
    }
}
