using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.User
{
    /// <summary>
    /// The PellaRo trader account the user was last logged into; null when none is known.
    /// </summary>
    public class LastLoggedInCidAccountMemento : IRootMemento
    {
        public long? LastPellaroAccountId { get; set; }
    }

    public class LastLoggedInCidAccountMementoMap : ClassMap<LastLoggedInCidAccountMemento>
    {
        public LastLoggedInCidAccountMementoMap()
        {
            // The name is the serialised key, so changing it changes the stored format.
            Map(
                name: "LastPellaroAccountId",
                get: x => x.LastPellaroAccountId,
                set: (t, value) => t.LastPellaroAccountId = value);
        }
    }
}
