using System;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// Non-generic view of a class map, as the map container and the mapper hold it.
    /// </summary>
    public abstract class ClassMap
    {
        internal abstract Type MappedType { get; }

        internal abstract void StoreObject(object source, IObjectStorage storage, IMappingContext context);

        internal abstract void RestoreObject(IObjectStorage storage, object target, IMappingContext context);
    }
}
