/*
 * Base for push creators that turn parsed push data into titles, bodies and links. Subclasses
 * supply the type value, texts and action titles. Links default to none, and the default link
 * reuses the first action link.
 */
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
	public abstract class PushCreatorBase : IPushCreator
	{
		public abstract string TypeValue { get; }

		public abstract string GetMessageTitle(IPushParser parser);

		public abstract string GetMessageBody(IPushParser parser);

		public abstract string GetFirstActionTitle();
		public abstract string GetSecondActionTitle();

		public virtual bool ShowForSelectedAccount => false;

		public string GetShortBrokerTitle(IPushParser parser)
		{
			return parser.ShortBrokerTitle;
		}

		public virtual string GetFirstActionLink(IPushParser parser)
		{
			return null;
		}

		public virtual string GetSecondActionLink(IPushParser parser)
		{
			return null;
		}

		public virtual string GetDefaultLink(IPushParser parser)
		{
			// Falls back to the first action link, then to an empty string, so with no overrides
			// the default link is empty rather than null.
			return GetFirstActionLink(parser) ?? string.Empty;
		}

		/// <summary>
		/// Builds account-scoped links: "/trade" with login 57 and plant "p1" gives
		/// "/trade?acc=57&amp;plant=p1", and an empty plant drops the plant part.
		/// </summary>
		protected static string GetLinkWithAccount(string baseLink, IPushParser parser)
		{
			return $"{baseLink}?acc={parser.AccountLogin}"
			       + (parser.PlantId.HasChars() ? $"&plant={parser.PlantId}" : string.Empty);
		}
	}
}
