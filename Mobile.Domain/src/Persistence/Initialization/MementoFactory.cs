/*
 * Creates mementos by reflection through a parameterless constructor. It throws for a null type, a
 * missing constructor, a non-public one or a null result.
 */
using System;
using System.Reflection;

namespace Mobile.Domain.Persistence.Initialization
{
    public class MementoFactory : IMementoFactory
    {
        public object Create(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // NonPublic is included so that a private or protected constructor is still found and
            // reported as MethodAccessException, not MissingMethodException.
            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

            if (constructor == null)
            {
                throw new MissingMethodException(type.FullName, ".ctor");
            }

            if (!constructor.IsPublic)
            {
                throw new MethodAccessException("The parameterless constructor of " + type.FullName + " is not public");
            }

            // Passing null supplies no arguments. The instance comes back as object for the caller
            // to cast.
            var memento = constructor.Invoke(null);

            if (memento == null)
            {
                throw new InvalidOperationException("Could not create " + type.FullName);
            }

            return memento;
        }
    }
}
