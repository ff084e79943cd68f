/*
 * Hands out reference-wrapped BBSP targets per symbol alias and keeps them refreshed from a
 * loader. When the build enables the feature, targets live in storage. A newly created target is
 * handed to an initial-load scheduler, whose callback loads just those aliases. A 10-minute
 * activation timer and the loader's Ready event reload every alias currently in storage. When the
 * feature is disabled, no handlers are wired and each request gets a standalone target that is
 * never loaded. Every load goes through UpdateTargets, which writes successful results back into
 * storage.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Timers;
using Mobile.Domain.ReferenceCounter;
using Mobile.Domain.Trading.Signals.Bbsp;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Trading.Signals.Bbsp
{
    public class BbspTargetRepository : IBbspTargetRepository
    {
        private readonly IActiveStateMainThreadTimer _activeStateMainThreadTimer;
        private readonly IBbspTargetFactory _bbspTargetFactory;
        private readonly IBbspTargetLoader _bbspTargetLoader;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IBbspTargetsInitialLoadScheduler _initialLoadScheduler;
        private readonly IBbspTargetStorage _storage;
        /// <summary>
        /// Sets the period between full refreshes of all stored aliases. It is assigned to the
        /// timer before the timer is started.
        /// </summary>
        private readonly TimeSpan _updateInterval = TimeSpan.FromMinutes(10);

        public BbspTargetRepository(IBbspTargetLoader bbspTargetLoader,
            IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
            IFactory<IBbspTargetStorage> storageFactory, IPrivateCancellationTokenFactory cancellationTokenFactory,
            IFactory<IBbspTargetsInitialLoadScheduler> initialLoadSchedulerFactory,
            IBbspTargetFactory bbspTargetFactory, 
            IBuildConfiguration buildConfiguration)
        {
            _bbspTargetLoader = bbspTargetLoader;
            _bbspTargetFactory = bbspTargetFactory;
            _buildConfiguration = buildConfiguration;

            _storage = storageFactory.Create();
            _initialLoadScheduler = initialLoadSchedulerFactory.Create();
            _activeStateMainThreadTimer = activeStateMainThreadTimerFactory.Create(ScheduleMode.Activation);
            _activeStateMainThreadTimer.Interval = _updateInterval;
            _cancellationToken = cancellationTokenFactory.Create();

            // Handlers are attached only when the feature is enabled, but Dispose removes them
            // unconditionally. Removing a delegate that was never added to a C# event is a no-op.
            if (_buildConfiguration.IsBbspEnabled)
            {
                _bbspTargetLoader.Ready += UpdateExistingBbspTargets;
                _storage.TargetCreated += OnTargetCreated;
                _initialLoadScheduler.InitialLoadRequired += OnInitialLoadRequired;
                _activeStateMainThreadTimer.Tick += UpdateExistingBbspTargets;
                _activeStateMainThreadTimer.Start();
            }
        }

        /// <summary>
        /// There are three outcomes. If the feature is disabled, the caller gets a fresh, unstored
        /// target. If the alias is null or empty, the caller gets an unstored target with an empty
        /// alias. Otherwise storage returns the shared target and may raise TargetCreated, which
        /// schedules its initial load.
        /// </summary>
        public IRW<IBbspTarget> GetSingleTarget(string symbolAlias)
        {
            if (!_buildConfiguration.IsBbspEnabled)
                return SingleInstanceReferenceWrapper.Wrap(_bbspTargetFactory.Create(symbolAlias));
            
            return symbolAlias.IsNullOrEmpty()
                ? SingleInstanceReferenceWrapper.Wrap(_bbspTargetFactory.Create(String.Empty))
                : _storage.GetOrCreate(symbolAlias);
        }

        /// <summary>
        /// Passes the new target's alias to the scheduler. The scheduler later calls back through
        /// OnInitialLoadRequired with the aliases to load.
        /// </summary>
        private void OnTargetCreated(IBbspTarget target)
        {
            _initialLoadScheduler.ScheduleInitialLoad(target.SymbolAlias);
        }

        /// <summary>
        /// This is async void because it is an event handler. Load failures are caught inside
        /// UpdateTargets rather than escaping here.
        /// </summary>
        private async void UpdateExistingBbspTargets()
        {
            await UpdateTargets(_storage.SymbolAliases);
        }

        private async void OnInitialLoadRequired(IReadOnlyCollection<string> symbolAliases)
        {
            await UpdateTargets(symbolAliases);
        }

        private async Task UpdateTargets(IReadOnlyCollection<string> symbolAliases)
        {
            // Nothing is loaded before the loader reports ready. The Ready event then triggers a
            // full refresh of every stored alias.
            if (!_bbspTargetLoader.IsReady) return;

            if (symbolAliases.IsEmpty()) return;

            try
            {
                // Only a Success result updates storage; other result types are dropped without
                // logging. Cancellation caused by Dispose is swallowed, and any other exception is
                // logged.
                if ((await _bbspTargetLoader.LoadAsync(symbolAliases, _cancellationToken.PublicToken)) is
                    BbspTargetDownloadResult.Success success)
                    _storage.Update(success.Data);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Could not load bbsp targets");
            }
        }

        public void Dispose()
        {
            _bbspTargetLoader.Ready -= UpdateExistingBbspTargets;
            _storage.TargetCreated -= OnTargetCreated;
            _initialLoadScheduler.InitialLoadRequired -= OnInitialLoadRequired;
            _activeStateMainThreadTimer.Tick -= UpdateExistingBbspTargets;
            // Cancels before disposing so that loads still in flight end with
            // OperationCanceledException, which UpdateTargets ignores.
            _cancellationToken.Cancel();
            _activeStateMainThreadTimer.Dispose();
            _initialLoadScheduler.Dispose();
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BbspTargetRepository));
    }
}
