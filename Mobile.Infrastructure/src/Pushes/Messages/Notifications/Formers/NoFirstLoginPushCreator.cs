/*
 * Builds the FIRST_LOGIN push, whose body inserts the product name from the injected build
 * configuration. It has no buttons, and no part of it reads the push payload.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class NoFirstLoginPushCreator : PushCreatorBase
	{
		private readonly IBuildConfiguration _buildConfiguration;

		public NoFirstLoginPushCreator(IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		public override string TypeValue => "FIRST_LOGIN";

		public override string GetMessageTitle(IPushParser parser)
		{
			return MobileNotificationStrings.RegisterInAppTitle;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			// StringExtensions.Format from Core.Tools is used here, while the other creators use
			// string.Format.
			return StringExtensions.Format(MobileNotificationStrings.RegisterInAppText, _buildConfiguration.ProductName);
		}

		public override string GetFirstActionTitle()
		{
			return null;
		}

		public override string GetSecondActionTitle()
		{
			return null;
		}
	}
}
