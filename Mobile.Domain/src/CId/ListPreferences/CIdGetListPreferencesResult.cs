/*
 * Types for fetched preference lists. The server result holds a collection of typed entries. Each
 * entry has an id, name, value and timestamp, a validity flag, and an error-info object that wraps
 * an exception. PreferenceValueAddedArgs pairs a preference name with an id.
 */
namespace Mobile.Domain.CId.ListPreferences
{
	using System;
	using System.Collections.Generic;
	using Mobile.Domain.Connection;
	using Mobile.Domain.Connection.Promises;

	public class CIdGetListPreferencesResult<TObject> : ServerResult
	{
		public CIdGetListPreferencesResult(bool succeed, Error error, ICollection<PreferenceListEntry<TObject>> entries)
			: base(succeed, error)
		{
			Entries = entries;
		}
		
		public ICollection<PreferenceListEntry<TObject>> Entries { get; }
	}

	public class PreferenceListEntry<TObject>
	{
		/// <summary>
		/// IsValid and the error info are passed separately, and the constructor does not check
		/// that they agree.
		/// </summary>
		public PreferenceListEntry(long entryId, string name, TObject value, DateTime dateTime, bool isValid, DeserializationErrorInfo preferenceListEntryDeserializationErrorInfo)
		{
			DeserializationErrorInfo = preferenceListEntryDeserializationErrorInfo;
			IsValid = isValid;
			EntryId = entryId;
			Name = name;
			Value = value;
			DateTime = dateTime;
		}
		
		public long EntryId { get; }
		public string Name { get; }
		public TObject Value { get; }
		public DateTime DateTime { get; }
		public bool IsValid { get; }
		public DeserializationErrorInfo DeserializationErrorInfo { get; }
	}

	
	/// <summary>
	/// Wraps only the exception; no other details are kept.
	/// </summary>
	public class DeserializationErrorInfo
	{
		public DeserializationErrorInfo(Exception exception)
		{
			Exception = exception;
		}
		
		public Exception Exception { get; }
	}
	
	public class PreferenceValueAddedArgs
	{
		public PreferenceValueAddedArgs(string name, long id)
		{
			Id = id;
			Name = name;
		}
		
		public string Name { get; }
		public long Id { get; }
	}
}
