using System;

namespace Core.Tools.Attributes
{
    /// <summary>
    /// Marks a type whose instances live on the UI thread.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public sealed class UIThreadZoneAttribute : Attribute
    {
    }
}
