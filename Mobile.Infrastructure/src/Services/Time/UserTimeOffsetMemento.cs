/*
 * Persisted root record for the user's time offset, mapped under the key "TimeOffset" through a
 * getter and a setter.
 */
using System;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Services.Time
{
	public class UserTimeOffsetMemento : IRootMemento
	{
		public TimeSpan TimeOffset { get; set; }
	}

	public class UserTimeOffsetMementoMap : ClassMap<UserTimeOffsetMemento>
	{
		public UserTimeOffsetMementoMap()
		{
			Map("TimeOffset", m => m.TimeOffset, (m, value) => m.TimeOffset = value);
		}
	}
}
