using System;
using Core.Container.Build;

namespace Core.Container.Registry
{
    /// <summary>
    /// Registrations generated at build time from the Export attributes. Returns the registrations
    /// of the implementation serving <paramref name="serviceType"/>, or an empty array.
    /// </summary>
    public interface ICompileTimeRegistrations
    {
        SingleThreadComponentRegistration[] GetRegistrations(Type serviceType);
    }
}
