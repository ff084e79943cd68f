/*
 * Holds the stored login state, and its class map names the properties the mapper reads and
 * writes.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    /// <summary>
    /// What is kept between starts to log in to CId again.
    /// </summary>
    public class CIdLoginMemento : IRootMemento, IStorableMemento
    {
        public string AuthToken { get; set; }
        public string InAppToken { get; set; }
        public bool IsAutoLoginNeeded { get; set; }
        public CIdUserProfileMemento UserProfile { get; set; }
    }

    public class CIdLoginMementoMap : ClassMap<CIdLoginMemento>
    {
        public CIdLoginMementoMap()
        {
            Map(x => x.AuthToken);
            Map(x => x.InAppToken);
            Map(x => x.IsAutoLoginNeeded);
            // The profile may be absent, so it is mapped as nullable by name, with an explicit
            // getter and setter.
            MapAsNullable(nameof(CIdLoginMemento.UserProfile), x => x.UserProfile, (t, value) => t.UserProfile = value);
        }
    }
}
