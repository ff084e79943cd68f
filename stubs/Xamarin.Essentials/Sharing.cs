// Stand-in for Xamarin.Essentials: Share, Email, Launcher and Clipboard. The host has no share sheet, mail app or
// viewer: requests are written to the console so a person at the terminal sees them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class ShareTextRequest
    {
        public string Text { get; set; }

        public string Title { get; set; }

        public string Uri { get; set; }
    }

    public class ShareFileRequest
    {
        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"[share] {request.Title} {request.Text} {request.Uri}".Trim());
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            Console.WriteLine($"[share] file {request.File?.FullPath}");
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public List<string> To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            Console.WriteLine($"[email] to {string.Join(", ", message.To ?? new List<string>())}: {message.Subject}\n{message.Body}");
            return Task.CompletedTask;
        }
    }

    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        public static Task OpenAsync(OpenFileRequest request)
        {
            Console.WriteLine($"[open] {request.File?.FullPath}");
            return Task.CompletedTask;
        }
    }

    public static class Clipboard
    {
        private static string _text;

        /// <summary>
        /// The text stays only in this class's field and never reaches the system clipboard, unlike
        /// Xamarin.Essentials.
        /// </summary>
        public static Task SetTextAsync(string text)
        {
            _text = text;
            return Task.CompletedTask;
        }
    }
}
