/*
 * Decides whether the app version meets the version the server requires, comparing major, then
 * minor, then build as numbers. If either string cannot be parsed, an error is logged and the
 * check passes, so a malformed version never blocks the app.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	[Export(typeof(IApplicationVersionComparer))]
	public class ApplicationVersionComparer : IApplicationVersionComparer
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ApplicationVersionComparer");

		public bool CheckApplicationVersion(string applicationVersion, string apiVersion)
		{
			if (!ApplicationVersionParser.TryParse(applicationVersion, out var applicationVersion2))
			{
				_logger.Error("Can not parse mobile application version.");
				return true;
			}
			if (!ApplicationVersionParser.TryParse(apiVersion, out var apiVersion2))
			{
				_logger.Error("Can not parse server version.");
				return true;
			}
			return IsApplicationVersionCompatibleWithApiVersion(applicationVersion2, apiVersion2);
		}

		/// <summary>
		/// True when the app version is greater than or equal to the api version. Example: app
		/// 2.3.5 against api 2.3.4 is true. App 2.2.9 against api 2.3.0 is false, because minor 2
		/// is below 3 even though build 9 is larger.
		/// </summary>
		private static bool IsApplicationVersionCompatibleWithApiVersion(ApplicationVersion applicationVersion, ApplicationVersion apiVersion)
		{
			if (applicationVersion.Major > apiVersion.Major)
			{
				return true;
			}
			if (applicationVersion.Major == apiVersion.Major)
			{
				if (applicationVersion.Minor > apiVersion.Minor)
				{
					return true;
				}
				if (applicationVersion.Minor == apiVersion.Minor && applicationVersion.Build >= apiVersion.Build)
				{
					return true;
				}
			}
			return false;
		}
	}
}
