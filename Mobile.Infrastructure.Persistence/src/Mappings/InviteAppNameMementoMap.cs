/*
 * Class map for InviteAppNameMemento that maps only its InviteAppName property, under that same
 * name, through a getter and a setter.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Mappings
{
    internal class InviteAppNameMementoMap : ClassMap<InviteAppNameMemento>
    {
        public InviteAppNameMementoMap()
        {
            Map("InviteAppName", x => x.InviteAppName, (t, value) => t.InviteAppName = value);
        }
    }
}
