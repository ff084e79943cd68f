/*
 * Turns incoming push data into an IPush. Translate first finds the creator whose TypeValue,
 * prefixed with NOTIFICATION_, equals the message type in the data. It then creates a parser and
 * asks the creator for titles, body, links and button titles. These go into a Push together with
 * the login, plant id and image URL. A missing type key, an unmatched type or any exception during
 * formatting gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
	[Export(InstanceKind.SingleInstance, typeof(IPushTranslator))]
	public class PushTranslator : IPushTranslator
	{
		private const string NotificationTypeNamePrefix = "NOTIFICATION_";
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushTranslator));
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IEnumerable<IPushCreator> _notificationFormers;
		private readonly IPushParserFactory _parserFactory;
		/// <summary>
		/// Checked in this order; the first key present supplies the message type even if a later
		/// key also exists.
		/// </summary>
		private readonly IEnumerable<string> _messageTypeKeys = new[] { "eventType", "event_type", "category" };

		public PushTranslator(
			IPushParserFactory parserFactory, IEnumerable<IPushCreator> notificationFormers,
			IBuildConfiguration buildConfiguration)
		{
			_parserFactory = parserFactory;
			_notificationFormers = notificationFormers;
			_buildConfiguration = buildConfiguration;
		}

		public IPush Translate(IPushData messageData)
		{
			var formerFound = TryFindFormer(messageData);
			if (formerFound == null)
			{
				return null;
			}

			var parser = _parserFactory.Create(messageData);
			// Every creator and parser call is inside this try, so one bad field, such as a
			// non-numeric login, gives a logged null rather than an exception to the caller.
			try
			{
				var (title, subTitle) = GetPushTitles(formerFound, parser);
				return new Push(
					formerFound.TypeValue,
					title,
					subTitle,
					formerFound.GetMessageBody(parser),
					formerFound.GetDefaultLink(parser),
					formerFound.GetFirstActionLink(parser),
					formerFound.GetFirstActionTitle(),
					formerFound.GetSecondActionLink(parser),
					formerFound.GetSecondActionTitle(),
					parser.AccountLogin,
					parser.PlantId,
					parser.ImageUrl,
					formerFound.ShowForSelectedAccount);
			}
			catch (Exception e)
			{
				_logger.InfoException(e, "Failed to translate push message");
				_logger.DevError("Failed to translate push message");
				return null;
			}
		}

		private IPushCreator TryFindFormer(IPushData messageData)
		{
			string messageType = null;
			// Any stops at the first key TryGetValue finds, so messageType holds that key's value.
			if (!_messageTypeKeys.Any(key => messageData.Data.TryGetValue(key, out messageType)))
			{
				return null;
			}

			var formerFound = _notificationFormers
				.FirstOrDefault(f => $"{NotificationTypeNamePrefix}{f.TypeValue}" == messageType);
			return formerFound;
		}

		private (string Title, string SubTitle) GetPushTitles(IPushCreator messageFormer, IPushParser parser)
		{
			var shortBrokerTitle = messageFormer.GetShortBrokerTitle(parser);
			var title = messageFormer.GetMessageTitle(parser);

			// The broker title leads and the message title becomes the subtitle only in a
			// cross-broker build with a non-null broker title; otherwise the subtitle is null.
			// Both titles are computed before this check.
			if (
				_buildConfiguration.CrossBrokerType != CrossBrokerType.No
				&& shortBrokerTitle != null)
			{
				return (Title: shortBrokerTitle, SubTitle: title);
			}

			return (Title: title, SubTitle: null);
		}
	}
}
