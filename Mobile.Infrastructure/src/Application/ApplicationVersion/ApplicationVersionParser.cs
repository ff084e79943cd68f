/*
 * Parses strict "major.minor.build" strings made only of digits and two dots into
 * ApplicationVersion, reporting failure through the return value instead of throwing.
 */
using System;
using System.Text.RegularExpressions;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	public static class ApplicationVersionParser
	{
		private static readonly Regex _regularExpression = new Regex("^(?<major>\\d+)\\.(?<minor>\\d+)\\.(?<build>\\d+)$", RegexOptions.CultureInvariant | RegexOptions.ExplicitCapture);

		public static bool TryParse(string version, out ApplicationVersion applicationVersion)
		{
			try
			{
				// Every failure ends in the catch. "1.2" does not match, so the groups are empty
				// and int.Parse throws. A null string makes Match throw. "99999999999.0.0"
				// overflows int.
				Match match = _regularExpression.Match(version);
				int major = int.Parse(match.Groups["major"].Value);
				int minor = int.Parse(match.Groups["minor"].Value);
				int build = int.Parse(match.Groups["build"].Value);
				applicationVersion = new ApplicationVersion(major, minor, build);
			}
			catch (Exception)
			{
				applicationVersion = null;
				return false;
			}
			return true;
		}
	}
}
