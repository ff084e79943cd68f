/*
 * Sizes below 1 MiB show in KB, larger ones in MB, with at most one decimal. For example, 1536
 * bytes gives "name (1.5 KB)".
 */
namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public class ChatAttachmentInfoFormatter : IChatAttachmentInfoFormatter
    {
        public string Format(string name, long sizeInBytes)
        {
            return sizeInBytes < 1024 * 1024
                ? $"{name} ({sizeInBytes / 1024d:0.#} KB)"
                : $"{name} ({sizeInBytes / 1024d / 1024d:0.#} MB)";
        }
    }
}
