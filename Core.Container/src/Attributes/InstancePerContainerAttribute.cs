using System;

namespace Core.Container.Attributes
{
    /// <summary>
    /// Overrides the lifetime of the class's exports: one instance per container.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class InstancePerContainerAttribute : Attribute
    {
    }
}
