/*
 * Server result for adding a list preference. The new entry's id and timestamp are nullable, so
 * they can be absent.
 */
namespace Mobile.Domain.CId.ListPreferences
{
	using System;
	using Mobile.Domain.Connection;
	using Mobile.Domain.Connection.Promises;
	
	public class CIdAddListPreferenceResult : ServerResult
	{
		public CIdAddListPreferenceResult(bool succeed, Error error, long? entryId, DateTime? dateTime)
			: base(succeed, error)
		{
			EntryId = entryId;
			DateTime = dateTime;
		}
		
		public DateTime? DateTime { get; }
		public long? EntryId { get; }
	}
}
