/*
 * Immutable upload outcome holding the server's last update time in UTC and the rejected deltas;
 * it can be built and deconstructed positionally.
 */
using System;

namespace Mobile.Domain.Chart;

public record ChartUploadResult
{
	public DateTime UtcLastUpdateTimestamp { get; init; }

	/// <summary>
	/// Record equality compares this array by reference, so two results holding separate arrays
	/// with equal contents are not equal.
	/// </summary>
	public string[] RejectedDeltas { get; init; }

	public ChartUploadResult(DateTime UtcLastUpdateTimestamp, string[] RejectedDeltas)
	{
		this.UtcLastUpdateTimestamp = UtcLastUpdateTimestamp;
		this.RejectedDeltas = RejectedDeltas;
	}

	public void Deconstruct(out DateTime UtcLastUpdateTimestamp, out string[] RejectedDeltas)
	{
		UtcLastUpdateTimestamp = this.UtcLastUpdateTimestamp;
		RejectedDeltas = this.RejectedDeltas;
	}
}
