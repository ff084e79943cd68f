/*
 * Immutable description of a stored chart with record value equality; the explicit constructor and
 * Deconstruct let it be built and taken apart positionally, like a positional record.
 */
using System;

namespace Mobile.Domain.Chart;

public record ChartMetadata : IChartMetadata
{
	public string Uuid { get; init; }

	public string Workspace { get; init; }

	public bool Shared { get; init; }

	public DateTime LastUpdatedTimestamp { get; init; }

	public string CustomData { get; init; }

	public ChartMetadata(string Uuid, string Workspace, bool Shared, DateTime LastUpdatedTimestamp, string CustomData)
	{
		this.Uuid = Uuid;
		this.Workspace = Workspace;
		this.Shared = Shared;
		this.LastUpdatedTimestamp = LastUpdatedTimestamp;
		this.CustomData = CustomData;
	}

	/// <summary>
	/// Out parameters follow the constructor order, so a tuple pattern such as var (uuid,
	/// workspace, shared, updated, data) = metadata yields the fields in that order.
	/// </summary>
	public void Deconstruct(out string Uuid, out string Workspace, out bool Shared, out DateTime LastUpdatedTimestamp, out string CustomData)
	{
		Uuid = this.Uuid;
		Workspace = this.Workspace;
		Shared = this.Shared;
		LastUpdatedTimestamp = this.LastUpdatedTimestamp;
		CustomData = this.CustomData;
	}
}
