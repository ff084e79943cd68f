using System;

namespace Mobile.Domain.TestInstrumentation
{
    /// <summary>
    /// Marks a member that test tools may read; Kind says how to read it when its own kind does
    /// not tell.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Event | AttributeTargets.Method | AttributeTargets.Field)]
    public class ExposedAttribute : Attribute
    {
        public ExposedAttribute()
        {
        }

        public ExposedAttribute(ExposureMemberKind kind)
        {
            Kind = kind;
        }

        public ExposureMemberKind? Kind { get; }
    }
}
