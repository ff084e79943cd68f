/*
 * Persisted state that maps attachment keys to string values; it starts with an empty dictionary,
 * so a new memento never holds a null map.
 */
using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Chat.Attachments;

public class ChatAttachmentsMemento : IStorableMemento, IRootMemento
{
	public Dictionary<string, string> Attachments { get; set; } = new Dictionary<string, string>();
}
