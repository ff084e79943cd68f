using Mobile.Domain.Persistence;
using Core.Mapper.Configuration;
using Core.Mapper.Dictionary;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
    /// <summary>
    /// Adds no mappings of its own; everything comes from PerPellaroMementoBaseMap.
    /// </summary>
    public class SponsorProductPerPellaroMementoMap : PerPellaroMementoBaseMap<SponsorProductPerPellaroMemento, SponsorProductMemento>
    {
    }
}
