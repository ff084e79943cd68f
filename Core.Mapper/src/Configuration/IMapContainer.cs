using System;

namespace Core.Mapper.Configuration
{
    public interface IMapContainer
    {
        /// <summary>
        /// Collects the maps of the registered modules. With createMaps every map is created now;
        /// otherwise each one is created the first time it is asked for.
        /// </summary>
        void Build(bool createMaps);

        bool TryGetMap(Type type, out ClassMap map);
    }
}
