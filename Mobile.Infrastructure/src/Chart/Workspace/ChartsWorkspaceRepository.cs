/*
 * Keeps the in-memory list of chart workspaces for the logged-in user and reports whether the last
 * load failed. Loading runs in a singular async operation, started at construction if a user is
 * already logged in and again on each login. A load replaces the list only when the loaded ids
 * differ, and creates a default workspace when the loaded list is empty. Between loads, workspace
 * creation and removal events add and remove single items. IsReady is set after each load attempt
 * ends, whether or not it changed anything, and Dispose detaches all three event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.Singleton, typeof(IChartsWorkspaceRepository))]
    public partial class ChartsWorkspaceRepository : ReadyStatusProviderBase, IChartsWorkspaceRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChartsWorkspaceRepository));
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
        private readonly IChartsWorkspaceLoader _chartsWorkspaceLoader;
        private readonly RepositoryItemsCollection<IChartsWorkspaceModel> _workspaces = new RepositoryItemsCollection<IChartsWorkspaceModel>();
        private readonly IFactory<string, IChartsWorkspaceModel> _chartsWorkspaceRepositoryFactory;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IDefaultWorkspaceCreatorService _defaultWorkspaceCreatorService;
        private readonly ISingularAsyncOperation _loadWorkspacesOperation;
        private readonly IRemoveChartWorkspaceService _removeChartWorkspaceService;
        private readonly IWorkspaceCreatorService _workspaceCreatorService;

        public ChartsWorkspaceRepository(
            ISingularAsyncOperationFactory singularAsyncOperationFactory, 
            IFactory<string, IChartsWorkspaceModel> chartsWorkspaceRepositoryFactory, 
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, 
            IChartSettingsPersistenceService chartSettingsPersistenceService,
            IDefaultWorkspaceCreatorService defaultWorkspaceCreatorService, 
            IWorkspaceCreatorService workspaceCreatorService,
            IRemoveChartWorkspaceService removeChartWorkspaceService, 
            IChartsWorkspaceLoader chartsWorkspaceLoader,
            IBuildConfiguration buildConfiguration)
        {
            // Construction fails outright in builds with workspaces disabled, so no subscriptions
            // or loads happen there.
            if (!buildConfiguration.IsChartWorkspacesEnabled)
            {
                throw new InvalidOperationException("Chart workspaces cannot be used in this build");
            }

            _chartsWorkspaceRepositoryFactory = chartsWorkspaceRepositoryFactory;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _defaultWorkspaceCreatorService = defaultWorkspaceCreatorService;
            _workspaceCreatorService = workspaceCreatorService;
            _removeChartWorkspaceService = removeChartWorkspaceService;
            _chartsWorkspaceLoader = chartsWorkspaceLoader;

            // Only creates the operation; InitializeAsync runs when it is started below or from
            // OnLoggedIn.
            _loadWorkspacesOperation = singularAsyncOperationFactory.Create(nameof(ChartsWorkspaceRepository), InitializeAsync);

            if (_cIdMainConnectionStatusProvider.LoggedInUser != null)
            {
                _loadWorkspacesOperation.Start();
            }

            _workspaceCreatorService.WorkspaceCreated += WorkspaceCreated;
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
            _removeChartWorkspaceService.WorkspaceRemoved += WorkspaceRemoved;
        }

        public IRepositoryItems<IChartsWorkspaceModel> Workspaces => _workspaces;
        public bool IsOffline { get; private set; }

        public event Action OfflineStatusUpdated;

        /// <summary>
        /// Unknown ids are ignored, so removing an id that is not in the list changes nothing.
        /// </summary>
        private void WorkspaceRemoved(string obj)
        {
            var workspace = _workspaces.FirstOrDefault(x => x.WorkspaceId == obj);

            if (workspace == null)
            {
                return;
            }

            _workspaces.Remove(workspace);
        }

        /// <summary>
        /// Appends the created model at the end of the list.
        /// </summary>
        private void WorkspaceCreated(IChartsWorkspaceModel workspace)
        {
            _workspaces.Add(workspace);
        }

        private void OnLoggedIn(CIdLoggedInEventArgs obj)
        {
            // A login event without a logged-in user does not start a load.
            if (_cIdMainConnectionStatusProvider.LoggedInUser == null)
            {
                return;
            }

            _loadWorkspacesOperation.Start();
        }

        private async Task InitializeAsync(IPublicCancellationToken publicCancellationToken)
        {
            await RecreateItemsIfNeeded(publicCancellationToken);
            // Set even when the load was cancelled or offline, so readiness means an attempt
            // finished, not that the list is current.
            IsReady = true;
        }

        private async Task RecreateItemsIfNeeded(IPublicCancellationToken cancellationToken)
        {
            var workspaceIds = await _chartsWorkspaceLoader.LoadWorkspacesAsync(cancellationToken);
            // A cancelled load returns before IsOffline changes, so the previous offline state and
            // items stay as they were.
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            // The loader returns null when the list could not be loaded; the current items are kept.
            IsOffline = workspaceIds == null;
            OfflineStatusUpdated?.Invoke();
            // SequenceEqual compares order as well as ids. Example: current a, b and loaded b, a
            // differ, so the list is rebuilt in the loaded order; loaded a, b leaves it untouched.
            if (IsOffline || workspaceIds.SequenceEqual(_workspaces.Select(x => x.WorkspaceId)))
            {
                return;
            }

            var workspaces = workspaceIds.Select(_chartsWorkspaceRepositoryFactory.Create).ToList();
            // An empty loaded list is never stored as empty; a default workspace is created and
            // becomes the only item.
            if (workspaces.Count == 0)
            {
                workspaces.Add(await _defaultWorkspaceCreatorService.CreateDefaultWorkspaceAsync(cancellationToken));
            }

            // The list is cleared only after every new model, including any default one, has been
            // obtained, so an exception above leaves the old items in place.
            _workspaces.Clear();
            _workspaces.AddRange(workspaces);
        }

        /// <summary>
        /// Unsubscribes in reverse order of subscription and then disposes the load operation.
        /// </summary>
        public void Dispose()
        {
            _removeChartWorkspaceService.WorkspaceRemoved -= WorkspaceRemoved;
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            _workspaceCreatorService.WorkspaceCreated -= WorkspaceCreated;
            _loadWorkspacesOperation.Dispose();
        }
    }
}
