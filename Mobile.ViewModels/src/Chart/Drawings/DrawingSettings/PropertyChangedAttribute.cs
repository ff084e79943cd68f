using System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// Marks a property whose changes are announced through PropertyChanged.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PropertyChangedAttribute : Attribute
    {
    }
}
