/*
 * Implements both the public store and restore calls and the IMappingContext that member maps call
 * back into. Nested members therefore recurse through Store and Restore, and each nested object
 * gets its own storage from the factory. Plain values go to the mapper registry for conversion.
 */
using System;
using Core.Mapper.Configuration;

namespace Core.Mapper.Mappers
{
    /// <summary>
    /// Stores and restores objects through the maps of the map container. A type without a map of
    /// its own is mapped by the map of its nearest mapped base type.
    /// </summary>
    public class ClassMapper : IClassMapper, IMappingContext
    {
        private readonly IMapContainer _mapContainer;
        private readonly IObjectStorageFactory _objectStorageFactory;
        private readonly IMapperRegistry _mapperRegistry;

        public ClassMapper(IMapContainer mapContainer, IObjectStorageFactory objectStorageFactory, IMapperRegistry mapperRegistry)
        {
            _mapContainer = mapContainer;
            _objectStorageFactory = objectStorageFactory;
            _mapperRegistry = mapperRegistry;
        }

        public bool CanMap(Type type)
        {
            // Only the chain of base classes is searched, never the interfaces a type implements.
            return FindMap(type) != null;
        }

        public IObjectStorage Store(object source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            var storage = _objectStorageFactory.Create();
            // The map is chosen from the runtime type: when only Shape has a map, a Circle is
            // stored by Shape's map.
            GetMap(source.GetType()).StoreObject(source, storage, this);
            return storage;
        }

        public object Restore(Type type, IObjectStorage storage)
        {
            if (storage == null)
            {
                throw new ArgumentNullException(nameof(storage));
            }
            // The map is looked up before the instance is created, so an unmapped type throws
            // before anything is constructed. The instance is of exactly this type, so an abstract
            // type fails in CreateInstance.
            var map = GetMap(type);
            var target = Activator.CreateInstance(type, true);
            map.RestoreObject(storage, target, this);
            return target;
        }

        IObjectStorage IMappingContext.StoreObject(object source)
        {
            return Store(source);
        }

        object IMappingContext.RestoreObject(Type type, IObjectStorage storage)
        {
            return Restore(type, storage);
        }

        object IMappingContext.CreateObject(Type type)
        {
            // Returns an empty instance with no members restored; ReferenceMap calls this for
            // non-nullable members.
            return Activator.CreateInstance(type, true);
        }

        object IMappingContext.ConvertFromStorage(object value, Type targetType)
        {
            return _mapperRegistry.ConvertFromStorage(value, targetType);
        }

        private ClassMap GetMap(Type type)
        {
            return FindMap(type) ?? throw new InvalidOperationException("No class map is registered for " + type);
        }

        private ClassMap FindMap(Type type)
        {
            // Each TryGetMap hit may trigger the lazy creation of that map in the container.
            for (var current = type; current != null; current = current.BaseType)
            {
                if (_mapContainer.TryGetMap(current, out var map))
                {
                    return map;
                }
            }
            return null;
        }
    }
}
