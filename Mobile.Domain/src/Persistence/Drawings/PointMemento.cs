/*
 * Holds one chart point as an optional price and an optional time.
 */
using System;

namespace Mobile.Domain.Persistence.Drawings
{
	public class PointMemento
	{
		public double? Price { get; set; }
		public DateTime? DateTime { get; set; }
	}
}
