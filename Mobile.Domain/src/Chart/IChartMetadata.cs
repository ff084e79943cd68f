/*
 * Read-only chart metadata: uuid, workspace, shared flag, last update time and a custom data
 * string.
 */
using System;

namespace Mobile.Domain.Chart
{
    public interface IChartMetadata
    {
        string Uuid { get; }
        string Workspace { get; }
        bool Shared { get; }
        DateTime LastUpdatedTimestamp { get; }
        string CustomData { get; }
    }
}
