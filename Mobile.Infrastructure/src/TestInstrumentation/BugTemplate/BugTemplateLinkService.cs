/*
 * Builds a link that opens a pre-filled bug report form in an issue tracker, with build and device
 * details in the description. The version, app name, revision, device model and OS are URL-encoded
 * and spliced into an already percent-encoded template. The result is then joined with fixed query
 * parameters and tracker field values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.TestTools.BugTemplate;

namespace Mobile.Infrastructure.TestInstrumentation.BugTemplate
{
	[Export(typeof(IBugTemplateLinkService), InstanceKind.Process)]
	public class BugTemplateLinkService : IBugTemplateLinkService
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IDeviceInfoService _deviceInfoService;

		public BugTemplateLinkService(IBuildConfiguration buildConfiguration, IDeviceInfoService deviceInfoService)
		{
			_buildConfiguration = buildConfiguration;
			_deviceInfoService = deviceInfoService;
		}

		public String CreateBugTemplateLink()
		{
			var versionComponents = _buildConfiguration.Version.Split(".");
			var buildVersion = _buildConfiguration.Version;
			if (versionComponents.Length == 4)
			{
				buildVersion = versionComponents[0] + "." + versionComponents[1] + "." + versionComponents[3];
			}

			var appName = WebUtility.UrlEncode(_buildConfiguration.OriginalBrokerName);
			var revisionNumber = WebUtility.UrlEncode(_buildConfiguration.RevisionNumber);
			var desiredVersion = $@"{_buildConfiguration.TwoComponentVersion}";

			var phoneModel = WebUtility.UrlEncode(_deviceInfoService.PhoneModel);
			var osVersion = WebUtility.UrlEncode(_deviceInfoService.Platform) + "+" + WebUtility.UrlEncode(_deviceInfoService.OsVersion);

			// The template is stored already percent-encoded, so only the interpolated device and
			// build values go through WebUtility.UrlEncode; buildVersion is inserted unencoded.
			String description = $@"%3D%3D%3D%3DEnvironment%3D%3D%3D%3D%0A%0ABuild+version%3A+*{buildVersion}*%0AApp+name%3A+*{appName}*%0AOS+version%3A+*{osVersion}*%0ADevice%3A+*{phoneModel}*%0ARevision%3A+*{revisionNumber}*%0A%0A%3D%3D%3D%3DPreconditions%3D%3D%3D%3D%0A%0A-%0A-%0A%0A%3D%3D%3D%3DSteps+to+reproduce%3D%3D%3D%3D%0A%0A%23%0A%23%0A%0A%3D%3D%3D%3DActual+result%3D%3D%3D%3D%0A%0A%7Bcode%7Dlog%7Bcode%7D%0A%0Aor%0A%0A%21Image.png%21+or+%5Bfile%3Avideo.mp4%5D%0A%0A%3D%3D%3D%3DExpected+result%3D%3D%3D%3D%0A%0A...";
			var urlModel = new Dictionary<String, String>
			{
				{ "project", "CTXM" },
				{ "clearDraft", "true" },
				{
					"description",
					description
				},
				{
					"summary", "Issue+..."
				}
			};

			// Keys and values are concatenated without further encoding, so every entry in
			// urlModel must already be URL-safe.
			var url = string.Join("&",
				urlModel.Select(pair => pair.Key + "=" + pair.Value));

			// Each repeated c parameter sets one tracker field, and desiredVersion fills both the
			// fix version and the source version.
			String fields = $"&c=Priority+Normal&c=Type+Bug&c=State+TODO&c=Platform+Android+Platform+IOS&c=Desired+Fix+Version+{desiredVersion}&c=Source+Version+{desiredVersion}";

			var urlAsString = $"https://tracker.example/newIssue?{url}{fields}";

			return urlAsString;
		}
	}
}
