/*
 * Immutable chat attachment described by id, name and size, all set once in the constructor.
 */
namespace Mobile.Domain.Chat;

public class ChatMessageAttachment : IChatMessageAttachment
{
	public ChatMessageAttachment(long id, string name, long size)
	{
		Id = id;
		Name = name;
		Size = size;
	}

	public long Id { get; }

	public string Name { get; }

	public long Size { get; }
}
