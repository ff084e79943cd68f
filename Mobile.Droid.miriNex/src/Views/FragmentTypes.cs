using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// The fragment classes of this assembly by the view model type they show: for a kind of fragment
    /// (an open generic base such as <see cref="BaseFullScreenFragment{TViewModel}"/>), the one whose
    /// view model type is the given type, or else one the given type implements.
    /// </summary>
    public static class FragmentTypes
    {
        private static readonly Dictionary<(Type, Type), Type> _cache = new Dictionary<(Type, Type), Type>();

        public static Type Find(Type openBaseType, Type viewModelType)
        {
            lock (_cache)
            {
                if (!_cache.TryGetValue((openBaseType, viewModelType), out var fragmentType))
                {
                    var candidates = typeof(FragmentTypes).Assembly.GetTypes()
                        .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetConstructor(Type.EmptyTypes) != null)
                        .Select(t => (fragmentType: t, shown: ShownViewModelType(t, openBaseType)))
                        .Where(c => c.shown != null)
                        .ToList();
                    fragmentType = candidates.Where(c => c.shown == viewModelType).Select(c => c.fragmentType).FirstOrDefault()
                                   ?? candidates.Where(c => c.shown.IsAssignableFrom(viewModelType)).Select(c => c.fragmentType).FirstOrDefault()
                                   ?? throw new InvalidOperationException($"No {openBaseType.Name} shows {viewModelType.FullName}");
                    _cache[(openBaseType, viewModelType)] = fragmentType;
                }

                return fragmentType;
            }
        }

        private static Type ShownViewModelType(Type type, Type openBaseType)
        {
            for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
            {
                if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == openBaseType)
                {
                    return baseType.GetGenericArguments()[0];
                }
            }

            return null;
        }
    }
}
