using System;

namespace Core.Tools.Application.Attributes
{
    /// <summary>
    /// Names the theme color resource a color property is read from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ColorKeyAttribute : Attribute
    {
        public ColorKeyAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
