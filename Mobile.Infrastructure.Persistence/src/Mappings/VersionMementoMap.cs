/*
 * Maps VersionMemento to storage keys: the obsolete combined Number alongside the split Major,
 * Minor and ScriptNumber fields.
 */
using Core.Mapper.Configuration;
using Mobile.Infrastructure.Persistence.Mementoes;

namespace Mobile.Infrastructure.Persistence.Mappings
{
    public class VersionMementoMap : ClassMap<VersionMemento>
    {
        public VersionMementoMap()
        {
            #pragma warning disable 618
            Map("Number", t => t.Number, (t, value) => t.Number = value);
            #pragma warning restore 618
            Map("Major", t => t.Major, (t, value) => t.Major = value);
            Map("Minor", t => t.Minor, (t, value) => t.Minor = value);
            Map("ScriptNumber", t => t.ScriptNumber, (t, value) => t.ScriptNumber = value);
        }
    }
}
