using System;

namespace Mobile.Indicators.Attributes
{
    /// <summary>
    /// Marks a DataSeries property of an indicator as one of its plotted lines.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class OutputAttribute : Attribute
    {
        public OutputAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
