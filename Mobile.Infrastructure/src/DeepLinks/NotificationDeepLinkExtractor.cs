using System.Collections.Generic;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.DeepLinks
{
	/// <summary>
	/// The link of a tapped notification is the default link of the push its data translates to;
	/// data that is no known push may still carry a link under the "deeplink" key. Null when
	/// neither gives one.
	/// </summary>
	public class NotificationDeepLinkExtractor : INotificationDeepLinkExtractor
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NotificationDeepLinkExtractor));

		private readonly IPushTranslator _pushTranslator;

		public NotificationDeepLinkExtractor(IPushTranslator pushTranslator)
		{
			_pushTranslator = pushTranslator;
		}

		public string Extract(IDictionary<string, string> parameters)
		{
			if (parameters == null || parameters.Count == 0)
			{
				return null;
			}

			var push = _pushTranslator.Translate(new PushData(parameters));
			if (!string.IsNullOrEmpty(push?.DefaultRelativeLink))
			{
				return push.DefaultRelativeLink;
			}

			parameters.TryGetValue(PushParser.MixpanelDeepLinkKey, out var link);
			_logger.Info($"Notification link: {link}");
			return string.IsNullOrEmpty(link) ? null : link;
		}
	}
}
