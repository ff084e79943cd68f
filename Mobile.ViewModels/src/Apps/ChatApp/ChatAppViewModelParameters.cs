/*
 * Navigation parameters for the chat page: an optional starting draft and a shared attachment URI.
 */
namespace Mobile.ViewModels.Apps.ChatApp
{
	public class ChatAppViewModelParameters
	{
		public string InitialMessage { get; set; }

		public string AttachmentUri { get; set; }
	}
}
