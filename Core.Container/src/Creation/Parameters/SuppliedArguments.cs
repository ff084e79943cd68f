/*
 * Pairs argument types with values by index. Each constructor call gets a fresh array of usage
 * marks from CreateUsageMarks, so every argument fills at most one parameter.
 */
using System;

namespace Core.Container.Creation.Parameters
{
    /// <summary>
    /// Arguments given to a factory's Create, passed to the constructor parameters of the created
    /// component (not of its dependencies) by type: an exact type match first, then an assignable one.
    /// </summary>
    internal sealed class SuppliedArguments
    {
        public static readonly SuppliedArguments None = new SuppliedArguments(Type.EmptyTypes, new object[0]);

        private readonly Type[] _types;
        private readonly object[] _values;

        public SuppliedArguments(Type[] types, object[] values)
        {
            _types = types;
            _values = values;
        }

        /// <summary>
        /// Any count above zero makes LifetimeScope.GetInstance create an unshared instance.
        /// </summary>
        public int Count => _types.Length;

        public bool[] CreateUsageMarks()
        {
            return new bool[_types.Length];
        }

        public bool CanSupply(Type parameterType)
        {
            // Passing no marks means the check ignores earlier use and consumes nothing.
            return IndexOf(parameterType, null) >= 0;
        }

        public bool TryTake(Type parameterType, bool[] used, out object value)
        {
            var index = IndexOf(parameterType, used);
            if (index < 0)
            {
                value = null;
                return false;
            }

            // Marking the argument means a second parameter of the same type takes the next
            // matching argument.
            used[index] = true;
            value = _values[index];
            return true;
        }

        /// <summary>
        /// Exact matches are searched across all arguments before assignable ones. For an object
        /// parameter with types {string, object}, index 1 wins over the string at index 0.
        /// </summary>
        private int IndexOf(Type parameterType, bool[] used)
        {
            for (var i = 0; i < _types.Length; i++)
            {
                if ((used == null || !used[i]) && _types[i] == parameterType)
                {
                    return i;
                }
            }

            for (var i = 0; i < _types.Length; i++)
            {
                if ((used == null || !used[i]) && parameterType.IsAssignableFrom(_types[i]))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
