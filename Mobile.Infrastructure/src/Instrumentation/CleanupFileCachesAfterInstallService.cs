/*
 * Clears the trade-statistic cache folder once, from the constructor, and records that in the
 * memento's WasCleanedUp flag. Later constructions see the flag and skip the work. Resolving the
 * service is therefore what triggers the cleanup.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.FileManagement;
using Mobile.Domain.Application;


namespace Mobile.Infrastructure.Instrumentation
{
	[Export(typeof(ICleanupFileCachesAfterInstallService))]
	public class CleanupFileCachesAfterInstallService : ICleanupFileCachesAfterInstallService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CleanupFileCachesAfterInstallService));

		public CleanupFileCachesAfterInstallService(CleanupFileCachesMemento cleanupFileCachesMemento,
			IFileService fileService, ITradeStatisticCacheFolderPathService tradeStatisticCacheFolderPathService)
		{
			if (cleanupFileCachesMemento.WasCleanedUp) 
				return;
			_logger.Info("Clean up file caches");
			fileService.TryCleanDirectory(tradeStatisticCacheFolderPathService.GetStatisticCacheFolder());
			// The flag is set without looking at what TryCleanDirectory reports, so a cleanup that
			// reports failure is not attempted again.
			cleanupFileCachesMemento.WasCleanedUp = true;
		}
	}
}
