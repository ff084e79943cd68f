using Core.Tools.System;

namespace Mobile.Infrastructure.Persistence.MementoModels
{
    /// <summary>
    /// Default style of one indicator line, as migration scripts write it into stored chart settings.
    /// </summary>
    public class LineStyleStoredMetadata
    {
        public LineStyleStoredMetadata(string name, Argb argb, int plotType)
        {
            Name = name;
            Argb = argb;
            PlotType = plotType;
        }

        public string Name { get; }
        public Argb Argb { get; }
        public int PlotType { get; }
    }
}
