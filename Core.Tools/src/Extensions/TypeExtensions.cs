using System;

namespace Core.Tools.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// True when the type or one of its base classes carries the attribute.
        /// </summary>
        public static bool HasAttribute<TAttribute>(this Type type) where TAttribute : Attribute
        {
            return type.IsDefined(typeof(TAttribute), true);
        }

        public static bool IsAssignableTo<T>(this Type type)
        {
            return typeof(T).IsAssignableFrom(type);
        }
    }
}
