using System;
using System.Collections.Generic;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// A part's set of class maps. A map is registered as a factory and created only when the
    /// container builds it.
    /// </summary>
    public abstract class MapModule
    {
        private readonly List<KeyValuePair<Type, Func<ClassMap>>> _registrations = new List<KeyValuePair<Type, Func<ClassMap>>>();

        internal IEnumerable<KeyValuePair<Type, Func<ClassMap>>> Registrations => _registrations;

        protected void Register<T>(Func<ClassMap<T>> createMap)
        {
            _registrations.Add(new KeyValuePair<Type, Func<ClassMap>>(typeof(T), createMap));
        }
    }
}
