using System;

namespace Core.Binding.Attributes
{
    /// <summary>
    /// A property with this attribute is set to null when the binding that fills it is cleared, so the
    /// view does not keep the bound value alive.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SetToNullAfterBindingAttribute : Attribute
    {
    }
}
