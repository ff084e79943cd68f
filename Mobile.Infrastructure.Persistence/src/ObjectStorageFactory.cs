/*
 * Hands out a fresh, empty DynamicVariantType as each new object storage, and the factory itself
 * is created per dependency.
 */
using Core.Container.Attributes;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence
{
    [Export(InstanceKind.InstancePerDependency, typeof(IObjectStorageFactory))]
    public class ObjectStorageFactory : IObjectStorageFactory
    {
        public IObjectStorage Create()
        {
            return new DynamicVariantType();
        }
    }
}
