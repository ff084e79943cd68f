/*
 * Picks a reachable URL: the main one if its GET succeeds within a 4-second grace period,
 * otherwise whichever URL, main included, succeeds first. IsUrlWorkingAsync catches every
 * exception, so its tasks never fault, and Result on a finished task returns either the URL or
 * null.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Network;


namespace Mobile.Infrastructure.Network {
	[Export(typeof(IOAuthUrlsCheckingService))]
	public class OAuthUrlsCheckingService : IOAuthUrlsCheckingService {

		private readonly IHttpClientWrapper _httpClientWrapper;
		private readonly TimeSpan _secondsToWaitBeforeCheckingOtherUrls = 4.Seconds();
		
		public OAuthUrlsCheckingService(IHttpClientWrapper httpClientWrapper) {
			_httpClientWrapper = httpClientWrapper;
			_httpClientWrapper.SetTimeout(40.Seconds());
		}
		
		public async Task<string> CheckMainUrlIsWorkingOrReturnAnyWorkingUrlFromUrlsArray(string mainUrl, string[] otherUrls) {
			if (otherUrls.Length == 0) {
				return mainUrl;
			}
			var isMainUrlWorkingTask = IsUrlWorkingAsync(mainUrl);
			await Task.WhenAny(Task.Delay(_secondsToWaitBeforeCheckingOtherUrls),  isMainUrlWorkingTask);
			if (isMainUrlWorkingTask.IsCompleted && isMainUrlWorkingTask.Result != null) {
				return mainUrl;
			}
			// The still-running main check joins the race. For example, if main is pending after 4
			// seconds and a backup succeeds at 5, the backup is returned. If every check returns
			// null, the main URL is returned anyway.
			var tasks = otherUrls.Select(IsUrlWorkingAsync).Concat(new Task<string>[]{isMainUrlWorkingTask}).ToList();
			while (tasks.Count > 0) {
				var result = await Task.WhenAny(tasks);
				if (result.Result != null) {
					return result.Result;
				}
				tasks.Remove(result);
			}
			return mainUrl;
		}
		
		private async Task<string> IsUrlWorkingAsync(string url) {
			try {
				var response = await _httpClientWrapper.SendAsync(url);
				if (response.IsSuccessStatusCode) {
					return url;
				}
			} catch (Exception) {
				return null;
			}
			return null;
		}
	}
}
