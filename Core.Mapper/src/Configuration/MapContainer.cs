/*
 * Collects map modules in registration order and turns their registrations into a lookup from type
 * to map. The lookup is built once under a lock and rebuilt after any new registration. Each class
 * map is created lazily on its first lookup.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// Holds the class maps of the modules registered in the constructor of a derived container.
    /// When two modules map the same type, the module registered later wins.
    /// </summary>
    public class MapContainer : IMapContainer
    {
        private readonly List<MapModule> _modules = new List<MapModule>();
        private readonly object _sync = new object();
        /// <summary>
        /// This is null until the first lookup and after each registration. Once published, a
        /// dictionary is never changed, so callers read it outside the lock.
        /// </summary>
        private Dictionary<Type, Lazy<ClassMap>> _maps;

        protected void RegisterModule<TModule>() where TModule : MapModule, new()
        {
            lock (_sync)
            {
                _modules.Add(new TModule());
                _maps = null;
            }
        }

        public void Build(bool createMaps)
        {
            var maps = GetMaps();
            if (createMaps)
            {
                foreach (var map in maps.Values)
                {
                    // Reading Value runs the map factory now, so its cost and any exception it
                    // throws fall in Build. A Lazy in this mode also caches that exception for
                    // later lookups.
                    var unused = map.Value;
                }
            }
        }

        public bool TryGetMap(Type type, out ClassMap map)
        {
            if (GetMaps().TryGetValue(type, out var lazyMap))
            {
                map = lazyMap.Value;
                return true;
            }
            map = null;
            return false;
        }

        private Dictionary<Type, Lazy<ClassMap>> GetMaps()
        {
            lock (_sync)
            {
                if (_maps == null)
                {
                    var maps = new Dictionary<Type, Lazy<ClassMap>>();
                    foreach (var module in _modules)
                    {
                        foreach (var registration in module.Registrations)
                        {
                            // ExecutionAndPublication runs each factory at most once, even when
                            // lookups run at the same time.
                            maps[registration.Key] = new Lazy<ClassMap>(registration.Value, LazyThreadSafetyMode.ExecutionAndPublication);
                        }
                    }
                    _maps = maps;
                }
                return _maps;
            }
        }
    }
}
