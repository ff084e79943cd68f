/*
 * Shows a numbered toast, when test tools are enabled, each time GCDetectService reports a garbage
 * collection.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.TestInstrumentation.GarbageCollection
{
	[Export(typeof(GCReportService))]
	public class GCReportService
	{
		private readonly IToastService _toastService;
		/// <summary>
		/// Starts at 1 and is post-incremented, so the first collection is reported as #1, the next
		/// as #2.
		/// </summary>
		private Int32 _counter = 1;

		public GCReportService(IToastService toastService)
		{
			_toastService = toastService;
			GCDetectService.GarbageCollected += OnGarbageCollected;
		}

		private void OnGarbageCollected()
		{
			_toastService.ShowSingleToastIfTestToolsEnabled(String.Format("Garbage Collection #{0} detected", _counter++));
		}
	}
}
