/*
 * Creates a component from a resolution context and reports the type it creates.
 */
using System;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Creation
{
    public interface IDependencyFactory
    {
        Type ImplementationType { get; }

        object Create(IResolutionContext context);
    }
}
