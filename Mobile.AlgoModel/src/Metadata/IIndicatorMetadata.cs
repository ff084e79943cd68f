/*
 * Describes one indicator type: names, group, parameters, output lines, CLR type and GUID, scale
 * precision, and overlay and percentage flags. LastAccessTimestamp is the only settable member.
 */
using System;
using System.Collections.Generic;
using Mobile.Indicators.Attributes;

namespace Mobile.AlgoModel.Metadata
{
    public interface IIndicatorMetadata
    {
        long LastAccessTimestamp { get; set; }

        IndicatorGroupType Group { get; }

        string Name { get; }

        string ShortName { get; }

        IEnumerable<ParameterMetadata> Parameters { get; }

        Type Type { get; }

        Guid TypeGuid { get; }

        IEnumerable<LineMetadata> Lines { get; }

        int? ScalePrecision { get; }

        bool IsOverlay { get; }

        bool IsPercentage { get; }
    }
}
