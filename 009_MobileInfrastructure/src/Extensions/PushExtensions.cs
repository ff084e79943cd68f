using Core.Tools.Extensions;
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.Extensions
{
	public static class PushExtensions
	{
		public static string FormatForLog(this IPush push)
		{
			// Link and login print as "<NULL>" when absent so a missing value stays visible.
			return $"Title: {push.Title}, Body: {push.Body}, " +
				   $"RelativeLink: {push.DefaultRelativeLink.ToStringOrNullValue("<NULL>")}, " +
				   $"AccountLogin: {push.AccountLogin.ToStringOrNullValue("<NULL>")}";
		}
	}
}
