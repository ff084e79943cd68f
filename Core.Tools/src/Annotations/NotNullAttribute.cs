using System;

namespace Core.Tools.Annotations
{
    /// <summary>
    /// Code-analysis marker: the value is never null.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
