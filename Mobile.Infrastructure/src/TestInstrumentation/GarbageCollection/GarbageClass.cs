/*
 * Detects garbage collections by keeping one unreferenced GarbageClass alive at a time. Its
 * finalizer, run after a collection reclaims it, raises GarbageCollected on the main thread and
 * creates the next instance.
 */
using System;
using Core.Tools.Application;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.TestInstrumentation.GarbageCollection
{
	public class GarbageClass
	{
		~GarbageClass()
		{
			GCDetectService.ReportCollectionInMainThread();
			GCDetectService.NewSession();
		}
	}

	public static class GCDetectService
	{
		static GCDetectService()
		{
			NewSession();
		}
		
		public static event Action GarbageCollected;

		public static void ReportCollectionInMainThread() => Resolver.Instance.Resolve<IMainThreadDispatcher>()
			.ExecuteAsync(() => GarbageCollected.Raise());

		/// <summary>
		/// The new instance is dropped at once, so the next collection can finalize it and continue
		/// the chain.
		/// </summary>
		public static void NewSession() => new GarbageClass();
	}
}
