/*
 * Holds the logged-in user's local chart and the collection of workspace charts, and keeps the
 * workspace charts in step with the server. A singular async operation, started in the constructor
 * and again when a different user logs in, loads or creates the local chart under the user id and
 * then marks the repository ready. LoadWorkspaceCharts compares server metadata with locally
 * stored timestamps. It reuses local copies that are current, deletes local charts the server no
 * longer lists, and downloads the rest. Whenever a server request returns null, it falls back to
 * the locally stored charts. Stored charts are named userId-uuid.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Collections;
using Mobile.Infrastructure.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Chart
{
    [ExportTo(typeof(IChartRepository))]
    public sealed class ChartRepository : ReadyStatusProviderBase, IChartRepository
    {
        /// <summary>
        /// Charts of the workspace loaded last; cleared at the start of each workspace load and by
        /// the local-storage fallback.
        /// </summary>
        private readonly RepositoryItemsCollection<IChartJsonContext> _charts = new();
        private readonly IChartJsonContextFactory _chartJsonContextFactory;
        private readonly IChartJsonLoader _chartJsonLoader;
        private readonly IChartsLoader _chartsLoader;
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
        private readonly IChartSerializationService _chartSerializationService;
        private readonly IChartsPersistenceService _chartsPersistenceService;
        private readonly IChartSettingsInitializer _chartSettingsInitializer;
        private readonly ISingularAsyncOperation _setMementoOperation;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IWorkspaceChartService _workspaceChartService;
        /// <summary>
        /// Local chart JSON for the current user; null until LoadChartForCurrentUser has completed.
        /// </summary>
        private ChartJson _currentChart;
        /// <summary>
        /// Built lazily from _currentChart; disposed and cleared whenever a user's chart is
        /// reloaded.
        /// </summary>
        private IChartJsonContext _localChartContext;
        /// <summary>
        /// Id of the user whose chart was loaded last; it prefixes every chart storage name.
        /// </summary>
        private long? _userId;

        public ChartRepository(ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IChartJsonContextFactory chartJsonContextFactory,
            IChartJsonLoader chartJsonLoader,
            IChartsLoader chartsLoader,
            IChartSettingsPersistenceService chartSettingsPersistenceService,
            IChartSerializationService chartSerializationService,
            IChartsPersistenceService chartsPersistenceService,
            IChartSettingsInitializer chartSettingsInitializer,
            IWorkspaceChartService workspaceChartService)
        {
            // Set to true only by LoadChartForCurrentUser, which returns without setting it when
            // nobody is logged in.
            IsReady = false;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;

            _chartJsonContextFactory = chartJsonContextFactory;
            _chartJsonLoader = chartJsonLoader;
            _chartsLoader = chartsLoader;
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _chartSerializationService = chartSerializationService;
            _chartsPersistenceService = chartsPersistenceService;
            _chartSettingsInitializer = chartSettingsInitializer;
            _workspaceChartService = workspaceChartService;

            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;

            // Started now and again from OnLoggedIn. When no user is logged in yet, the load
            // returns early and the LoggedIn handler starts it later.
            _setMementoOperation = singularAsyncOperationFactory.Create(nameof(ChartRepository), LoadChartForCurrentUser);
            _setMementoOperation.Start();

            _workspaceChartService.ChartCreated += OnWorkspaceChartCreated;
        }

        public IRepositoryItemsCollection<IChartJsonContext> Charts => _charts;

        public IChartJsonContext LocalChartContext
        {
            get
            {
                // _currentChart is set only by the user load, so reading this before the
                // repository is ready throws.
                if (_currentChart == null)
                {
                    throw new InvalidOperationException($"{nameof(_currentChart)} is not set, we should wait for ChartRepository to be ready before accessing {nameof(LocalChartContext)}");
                }

                // The local context is named by the user id alone and has no metadata; it is
                // cached until the next user load clears it.
                return _localChartContext ??= _chartJsonContextFactory.Create($"{_userId}", _currentChart, null);
            }
        }

        public async Task LoadWorkspaceCharts(string workspaceId, IPublicCancellationToken publicCancellationToken)
        {
            _charts.Clear();

            var chartsToLoad = new List<string>();

            var metadataList = await _chartsLoader.LoadMetadataListAsync(workspaceId, publicCancellationToken);
            // Null means the metadata request was cancelled or failed. Locally stored charts are
            // shown instead, and no local deletion happens.
            if (metadataList == null)
            {
                await LoadSavedCharts(publicCancellationToken);
                return;
            }

            foreach (var metadata in metadataList)
            {
                // Charts that cannot be taken from local storage (unknown, outdated or unreadable)
                // are gathered for one batched download.
                if (!await LoadSavedChart(metadata, publicCancellationToken))
                {
                    chartsToLoad.Add(metadata.Uuid);
                }
            }

            // Ids stored locally but missing from the server list count as deleted, so their file
            // and timestamp entry are removed. Example: local {a,b,c} and server {a,c} removes b.
            // ToList takes a snapshot so the dictionary can be changed in the loop.
            var chartsToRemove = _chartSettingsPersistenceService.LocalCharts.Keys.Except(metadataList.Select(x => x.Uuid)).ToList();

            foreach (var deletedId in chartsToRemove)
            {
                await _chartsPersistenceService.DeleteChart(GetChartName(deletedId));
                _chartSettingsPersistenceService.LocalCharts.Remove(deletedId);
            }

            // Nothing was usable locally, so the full workspace list is fetched instead of ids one
            // by one; this also happens when the server lists no charts.
            if (_charts.IsEmpty())
            {
                await LoadAllCharts(workspaceId, publicCancellationToken);
                return;
            }

            if (chartsToLoad.IsNotEmpty())
            {
                await LoadMissingCharts(chartsToLoad, publicCancellationToken);
            }
        }

        /// <summary>
        /// Async void event handler with no cancellation; the newly created chart is fetched by its
        /// id and added to _charts.
        /// </summary>
        private async void OnWorkspaceChartCreated(IChartModel chartModel)
        {
            await LoadMissingCharts(new[] { chartModel.ChartId }, PublicCancellationToken.None);
        }

        private async Task<bool> LoadSavedChart(IChartMetadata metadata, IPublicCancellationToken publicCancellationToken)
        {
            // A local copy is reused only when a timestamp is stored for its id and that timestamp
            // equals the server's last update time; false sends the id to the download list.
            if (!_chartSettingsPersistenceService.LocalCharts.TryGetValue(metadata.Uuid, out var dateTime))
            {
                return false;
            }

            if (dateTime != metadata.LastUpdatedTimestamp)
            {
                return false;
            }

            var chartName = GetChartName(metadata);

            var chartJson = await _chartJsonLoader.LoadChart(chartName, publicCancellationToken);
            if (chartJson == null)
            {
                return false;
            }
            var charJsonContext = _chartJsonContextFactory.Create(chartName, chartJson, metadata);

            _charts.Add(charJsonContext);
            return true;
        }

        private string GetChartName(IChartMetadata metadata) => GetChartName(metadata.Uuid);

        /// <summary>
        /// Example: user 42 and uuid abc give 42-abc; while _userId is null, the interpolation
        /// gives -abc.
        /// </summary>
        private string GetChartName(string uuid) => $"{_userId}-{uuid}";

        /// <summary>
        /// Loads full charts for the whole workspace; on a null response, it shows the locally
        /// stored charts instead.
        /// </summary>
        private async Task LoadAllCharts(string workspaceId, IPublicCancellationToken publicCancellationToken)
        {
            var charts = await _chartsLoader.LoadFullListAsync(workspaceId, publicCancellationToken);
            if (charts == null)
            {
                await LoadSavedCharts(publicCancellationToken);
                return;
            }

            await AddDownloadedCharts(charts, publicCancellationToken);
        }

        /// <summary>
        /// Downloads only the given ids in one request; on a null response, the whole collection is
        /// replaced with the locally stored charts, not only the missing ones.
        /// </summary>
        private async Task LoadMissingCharts(IEnumerable<string> chartIds, IPublicCancellationToken publicCancellationToken)
        {
            var charts = await _chartsLoader.LoadByIdsListAsync(chartIds, publicCancellationToken);
            if (charts == null)
            {
                await LoadSavedCharts(publicCancellationToken);
                return;
            }

            await AddDownloadedCharts(charts, publicCancellationToken);
        }

        /// <summary>
        /// For each chart, it parses the JSON, fills in missing sections, adds a context, then
        /// stores the raw server JSON. The server timestamp is recorded so a later LoadSavedChart
        /// can reuse the stored copy.
        /// </summary>
        private async Task AddDownloadedCharts(IReadOnlyCollection<IFullChart> charts, IPublicCancellationToken publicCancellationToken)
        {
            foreach (var chart in charts)
            {
                var chartJson = _chartSerializationService.Deserialize(chart.Json);

                await _chartSettingsInitializer.InitializeMissingJsonSections(chartJson, publicCancellationToken);

                var chartName = GetChartName(chart.Metadata);

                var chartJsonContext = _chartJsonContextFactory.Create(chartName, chartJson, chart.Metadata);
                _charts.Add(chartJsonContext);

                await _chartsPersistenceService.SaveChart(chartName, chart.Json);
                _chartSettingsPersistenceService.LocalCharts[chart.Metadata.Uuid] = chart.Metadata.LastUpdatedTimestamp;
            }
        }

        /// <summary>
        /// Rebuilds the collection from every locally recorded chart id and skips ids whose stored
        /// chart no longer loads. Each context gets null metadata.
        /// </summary>
        private async Task LoadSavedCharts(IPublicCancellationToken publicCancellationToken)
        {
            _charts.Clear();

            foreach (var metadataId in _chartSettingsPersistenceService.LocalCharts)
            {
                var chartName = GetChartName(metadataId.Key);

                var chartJson = await _chartJsonLoader.LoadChart(chartName, publicCancellationToken);
                if (chartJson != null)
                {
                    var charJsonContext = _chartJsonContextFactory.Create(chartName, chartJson, null);
                    _charts.Add(charJsonContext);
                }
            }
        }

        /// <summary>
        /// Reloads only when a user is logged in and differs from the one already loaded, so
        /// repeated login events for the same user do nothing.
        /// </summary>
        private void OnLoggedIn(CIdLoggedInEventArgs obj)
        {
            if (_cIdMainConnectionStatusProvider.LoggedInUser == null)
            {
                return;
            }

            if (_userId == _cIdMainConnectionStatusProvider.LoggedInUser.UserId)
            {
                return;
            }

            _setMementoOperation.Start();
        }

        private async Task LoadChartForCurrentUser(IPublicCancellationToken publicCancellationToken)
        {
            if (_cIdMainConnectionStatusProvider.LoggedInUser == null)
            {
                return;
            }

            // The user id is set before loading because the local chart is stored under it.
            _userId = _cIdMainConnectionStatusProvider.LoggedInUser.UserId;

            _currentChart = await _chartJsonLoader.LoadOrCreateLocalChart($"{_userId}", publicCancellationToken);

            // The old context wraps the previous chart, so it is disposed and cleared;
            // LocalChartContext rebuilds it on its next access.
            _localChartContext?.Dispose();
            _localChartContext = null;

            IsReady = true;
        }

        /// <summary>
        /// Unsubscribes from both events and disposes the load operation and the local context.
        /// </summary>
        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            _setMementoOperation.Dispose();
            _localChartContext?.Dispose();
            _workspaceChartService.ChartCreated -= OnWorkspaceChartCreated;
        }
    }
}
