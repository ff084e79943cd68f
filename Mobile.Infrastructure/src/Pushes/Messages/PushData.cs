/*
 * Wraps the raw key/value payload of a received push so the filter and translator can read it.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Pushes.Messages
{
	public class PushData : IPushData
	{
		public PushData(IDictionary<string, string> data)
		{
			Data = data;
		}

		public IDictionary<string, string> Data { get; }
	}
}
