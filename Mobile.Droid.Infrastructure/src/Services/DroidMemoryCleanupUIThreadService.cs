/*
 * Handles memory-pressure events from the UI-thread events source by running garbage collection on
 * the thread pool. The handlers assert the UI thread and only start a task, so collection does not
 * run on the UI thread. A mild request waits DelayBeforeGarbageCollectionForMildMemoryCleanup
 * (7000) and then collects once. A full request runs three rounds of collection, each followed by
 * waiting for pending finalizers. Dispose detaches both handlers, and cleanups already started
 * keep running.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Infrastructure.Services;
using System;

namespace Mobile.Droid.Infrastructure.Services
{
  public class DroidMemoryCleanupUIThreadService : IDroidMemoryCleanupUIThreadService
  {
    public const int GarbageCollectionsCountForFullCleanup = 3;
    public const int DelayBeforeGarbageCollectionForMildMemoryCleanup = 7000;

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidMemoryCleanupUIThreadService));
    private readonly IDelayService _delayService;
    private readonly IGarbageCollectionService _garbageCollectionService;
    private readonly ITaskFactory _taskFactory;
    private readonly ITaskSchedulersProvider _taskSchedulersProvider;
    private readonly IDroidMemoryUIThreadEventsSource _uiThreadEventsSource;

    public DroidMemoryCleanupUIThreadService(IDroidMemoryUIThreadEventsSource uiThreadEventsSource, IGarbageCollectionService garbageCollectionService, IDelayService delayService, ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider)
    {
      _uiThreadEventsSource = uiThreadEventsSource;
      _garbageCollectionService = garbageCollectionService;
      _delayService = delayService;
      _taskFactory = taskFactory;
      _taskSchedulersProvider = taskSchedulersProvider;

      _uiThreadEventsSource.MildMemoryCleanupRequired += OnMildMemoryCleanupRequired;
      _uiThreadEventsSource.FullMemoryCleanupRequired += OnFullMemoryCleanupRequired;
    }

    private void OnMildMemoryCleanupRequired()
    {
      ThreadAssert.IsUI();

      _taskFactory.StartNew(MildMemoryCleanup, _taskSchedulersProvider.ThreadPool);
    }

    private void OnFullMemoryCleanupRequired()
    {
      ThreadAssert.IsUI();

      _taskFactory.StartNew(FullMemoryCleanup, _taskSchedulersProvider.ThreadPool);
    }

    /// <summary>
    /// Being async void, the started task completes at the await, and the collection runs later in
    /// the continuation. The delay uses no cancellation, so Dispose cannot stop it.
    /// </summary>
    private async void MildMemoryCleanup()
    {
      _logger.Info("Memory cleanup required mild");

      await _delayService.Delay(DelayBeforeGarbageCollectionForMildMemoryCleanup, PublicCancellationToken.None);

      _logger.Info("Delay cleanup required mild");

      _garbageCollectionService.CollectGarbage();
    }

    private void FullMemoryCleanup()
    {
      _logger.Info("Memory full cleanup start");

      for (var i = 0; i < GarbageCollectionsCountForFullCleanup; i++)
      {
        _garbageCollectionService.CollectGarbage();
        // Waiting for finalizers between rounds lets objects released by finalizers be reclaimed
        // by the next collection.
        _garbageCollectionService.WaitForPendingFinalizers();
      }

      _logger.Info("Memory full cleanup end");
    }

    public void Dispose()
    {
      _uiThreadEventsSource.MildMemoryCleanupRequired -= OnMildMemoryCleanupRequired;
      _uiThreadEventsSource.FullMemoryCleanupRequired -= OnFullMemoryCleanupRequired;
    }
  }
}
