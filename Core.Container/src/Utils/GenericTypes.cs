/*
 * Closes an open generic implementation over the type arguments of a requested closed service.
 * TryClose collects the implementation's own type, its base types and its interfaces, then keeps
 * those built from the service's generic definition. For each of these, Unify matches it against
 * the requested type and records which type parameter stands for which type argument. The first
 * candidate whose bindings cover every parameter and pass the constraints wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Container.Utils
{
    internal static class GenericTypes
    {
        /// <summary>
        /// Closes <paramref name="implementationDefinition"/> so that it is or implements
        /// <paramref name="closedService"/>; false when no such closing exists or a constraint fails.
        /// </summary>
        public static bool TryClose(Type implementationDefinition, Type closedService, out Type implementation)
        {
            implementation = null;
            var serviceDefinition = closedService.GetGenericTypeDefinition();
            var candidates = new List<Type> { implementationDefinition };
            // Base types are walked up to object. The implementation itself comes first, so a
            // service that is the implementation's own definition matches directly.
            for (var type = implementationDefinition.BaseType; type != null; type = type.BaseType)
            {
                candidates.Add(type);
            }

            candidates.AddRange(implementationDefinition.GetInterfaces());

            foreach (var candidate in candidates.Where(c => c.IsGenericType && c.GetGenericTypeDefinition() == serviceDefinition))
            {
                var bindings = new Dictionary<Type, Type>();
                if (!Unify(candidate, closedService, bindings))
                {
                    continue;
                }

                var parameters = implementationDefinition.GetGenericArguments();
                // Example: Foo<T, U> : IService<T>, asked for IService<int>, binds only T. U is
                // left open, so this candidate is skipped.
                if (!parameters.All(bindings.ContainsKey))
                {
                    continue;
                }

                // MakeGenericType throws ArgumentException when a constraint fails, such as where
                // T : struct given string; the candidate is then skipped.
                try
                {
                    implementation = implementationDefinition.MakeGenericType(parameters.Select(p => bindings[p]).ToArray());
                    return true;
                }
                catch (ArgumentException)
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Matches a pattern type that contains generic parameters against a concrete type, adding
        /// parameter-to-type pairs to bindings. A false result can leave partial bindings, which
        /// TryClose drops together with the dictionary.
        /// </summary>
        private static bool Unify(Type pattern, Type actual, Dictionary<Type, Type> bindings)
        {
            if (pattern.IsGenericParameter)
            {
                // A parameter seen again must bind to the same type. Example: Impl<T> : IMap<T, T>
                // matches IMap<int, int> but not IMap<int, string>.
                if (bindings.TryGetValue(pattern, out var bound))
                {
                    return bound == actual;
                }

                bindings.Add(pattern, actual);
                return true;
            }

            // Parts without generic parameters must be exactly equal.
            if (!pattern.ContainsGenericParameters)
            {
                return pattern == actual;
            }

            if (pattern.IsArray)
            {
                return actual.IsArray && Unify(pattern.GetElementType(), actual.GetElementType(), bindings);
            }

            // Both types must come from one generic definition, which also makes the argument
            // counts equal for the loop below.
            if (!pattern.IsGenericType || !actual.IsGenericType || pattern.GetGenericTypeDefinition() != actual.GetGenericTypeDefinition())
            {
                return false;
            }

            var patternArguments = pattern.GetGenericArguments();
            var actualArguments = actual.GetGenericArguments();
            for (var i = 0; i < patternArguments.Length; i++)
            {
                if (!Unify(patternArguments[i], actualArguments[i], bindings))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
