using System.Collections.Generic;

namespace Mobile.Infrastructure.Persistence.MementoModels
{
    /// <summary>
    /// An indicator type id with the default styles of its lines.
    /// </summary>
    public class IndicatorStoredMetadata
    {
        public IndicatorStoredMetadata(string name, IEnumerable<LineStyleStoredMetadata> lineStyles)
        {
            Name = name;
            LineStyles = lineStyles;
        }

        public string Name { get; }
        public IEnumerable<LineStyleStoredMetadata> LineStyles { get; }
    }
}
