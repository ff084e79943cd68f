/*
 * Immutable holder for one platform notification: the constructor copies each argument into a
 * get-only property, and ToString builds one log line from them.
 */
namespace Mobile.Infrastructure.Notifications
{
	public class PlatformNotification : IPlatformNotification
	{
		/// <summary>
		/// Nothing here checks the values, so an empty title, subtitle or body is kept as given.
		/// Subtitle, DefaultLink and ImageUrl are stored but never appear in ToString.
		/// </summary>
		public PlatformNotification(string notificationGroup, string title, string subtitle, string body,
			string? defaultLink, string? firstActionLink, string? firstActionTitle, string? secondActionLink, string? secondActionTitle,
			string? imageUrl, bool isSoundRequired, bool isVibrationRequired)
		{
			NotificationGroup = notificationGroup;
			Title = title;
			Body = body;
			FirstActionLink = firstActionLink;
			FirstActionTitle = firstActionTitle;
			IsSoundRequired = isSoundRequired;
			IsVibrationRequired = isVibrationRequired;
			Subtitle = subtitle;
			DefaultLink = defaultLink;
			SecondActionLink = secondActionLink;
			SecondActionTitle = secondActionTitle;
			ImageUrl = imageUrl;
		}

		public string Title { get; }
		public string Subtitle { get; }
		public string Body { get; }
		public string NotificationGroup { get; }
		public string? DefaultLink { get; }
		public string? FirstActionLink { get; }
		public string? FirstActionTitle { get; }
		public string? SecondActionLink { get; }
		public string? SecondActionTitle { get; }
		public string? ImageUrl { get; }
		public bool IsSoundRequired { get; }
		public bool IsVibrationRequired { get; }
		
		/// <summary>
		/// An action segment appears only when its title is non-null, even if its link is null. For
		/// example, FirstActionTitle "Open" with a null link gives "FirstActionTitle: Open,
		/// FirstActionLink:  ". Each segment ends in a space rather than a comma, so it runs
		/// straight into "IsSoundRequired: ...".
		/// </summary>
		public override string ToString()
		{
			var firstActionMessage = FirstActionTitle == null
				? string.Empty
				: $"FirstActionTitle: {FirstActionTitle}, {nameof(FirstActionLink)}: {FirstActionLink} ";
			var secondActionMessage = SecondActionTitle == null
				? string.Empty
				: $"SecondActionTitle: {SecondActionTitle}, {nameof(SecondActionLink)}: {SecondActionLink} ";
			var soundRequired = $"{nameof(IsSoundRequired)}: {IsSoundRequired}";
			var vibrationRequired = $"{nameof(IsVibrationRequired)}: {IsVibrationRequired}";
			return $"{nameof(NotificationGroup)}: {NotificationGroup}, {nameof(Title)}: {Title}, {nameof(Body)}: {Body}, " +
				$"{firstActionMessage}{secondActionMessage}{soundRequired}, {vibrationRequired}";
		}
	}
}
