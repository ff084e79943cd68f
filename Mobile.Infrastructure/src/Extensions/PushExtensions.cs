/*
 * Builds single-line log text for push notifications, with one form for the raw payload and one
 * for the parsed push.
 */
using Core.Tools.Extensions;
using System.Linq;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.Extensions
{
	public static class PushExtensions
	{
		/// <summary>The raw payload as key=value pairs.</summary>
		public static string FormatForLog(this IPushData pushData)
		{
			// Pairs are joined with ", " in the order Data enumerates them, for example "a=1,
			// b=<NULL>". Each value goes through ToStringOrNullValue with "<NULL>" as the
			// placeholder.
			return string.Join(", ", pushData.Data.Select(pair => pair.Key + "=" + pair.Value.ToStringOrNullValue("<NULL>")));
		}

		public static string FormatForLog(this IPush push)
		{
			// Only the title, body, relative link and account login are included.
			return $"Title: {push.Title}, Body: {push.Body}, " +
				   $"RelativeLink: {push.DefaultRelativeLink.ToStringOrNullValue("<NULL>")}, " +
				   $"AccountLogin: {push.AccountLogin.ToStringOrNullValue("<NULL>")}";
		}
	}
}
