/*
 * Keeps chart settings (options, magnet type, last used workspace, local charts) for whichever
 * user is logged in, using a per-user map inside a shared memento. At construction, and whenever a
 * user with a different id logs in, a singular async operation picks or creates that user's entry
 * and makes it the current memento. It then rebuilds the LocalCharts copy and raises the update
 * events. Property setters write straight into the current memento and raise their event only when
 * the value actually changes.
 */
namespace Mobile.Infrastructure.Chart.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Core.Container.Attributes;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Mobile.Domain.Async;
    using Mobile.Domain.Chart;
    using Mobile.Domain.Chart.Settings;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Drawings.Magnet;
    using Mobile.Domain.Persistence.Initialization;
    using Mobile.Infrastructure.Persistence;
    using Mobile.ViewModels.Persistence.Mementoes;

    /// <summary>
    /// Registered once under both interfaces, so settings consumers and default magnet lookups
    /// share the same instance and state.
    /// </summary>
    [Export(
        InstanceKind.SingleInstance,
        new[] { typeof(IChartSettingsPersistenceService), typeof(IChartDefaultMagnetTypeProvider) })]
    public sealed class ChartSettingsPersistenceService :
        IChartSettingsPersistenceService,
        IChartDefaultMagnetTypeProvider,
        IDisposable
    {
        #region Fields

        private readonly IChartSettingsInitializer _chartSettingsInitializer;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IMementoFactory _mementoFactory;
        private readonly ChartSettingsServicePerPellaroMemento _perPellaroMemento;
        private readonly ISingularAsyncOperation _setMementoOperation;
        // Starts as an empty memento so the properties can be read before any user is resolved. It
        // is replaced by an entry from _perPellaroMemento.Items once a logged-in user is seen.
        private ChartSettingsServiceMemento _mementoForCurrentUser = new ChartSettingsServiceMemento();

        // Id of the user whose memento is current, or null until SetMementoForCurrentUser finds a
        // logged-in user.
        private long? _userId;

        #endregion

        #region Constructors

        public ChartSettingsPersistenceService
        (
            IMementoFactory mementoFactory,
            ChartSettingsServicePerPellaroMemento memento,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IChartSettingsInitializer chartSettingsInitializer
        )
        {
            this._mementoFactory                   = mementoFactory;
            this._perPellaroMemento                   = memento;
            this._cIdMainConnectionStatusProvider  = cIdMainConnectionStatusProvider;
            this._chartSettingsInitializer         = chartSettingsInitializer;
            ((ICIdLoggedInUserService)this._cIdMainConnectionStatusProvider).LoggedIn += this.OnLoggedIn;
            this._setMementoOperation =
                singularAsyncOperationFactory.Create("ChartSettingsPersistenceService", this.SetMementoForCurrentUser);
            this.LocalCharts = new Dictionary<string, DateTime>();
            // Loads settings right away, so a user who is already logged in is served without
            // waiting for a LoggedIn event. With nobody logged in, the operation returns without
            // changing anything.
            this._setMementoOperation.Start(null, null);
        }

        #endregion

        #region Public properties

        public ChartOption Options
        {
            get => this._mementoForCurrentUser.Options;
            set
            {
                // Raises OptionsUpdated only on a real change; setting the same value is a no-op.
                if (this._mementoForCurrentUser.Options == value)
                {
                    return;
                }

                this._mementoForCurrentUser.Options = value;
                this.OptionsUpdated.Raise();
            }
        }

        public MagnetType MagnetType
        {
            get => this._mementoForCurrentUser.MagnetType;
            set
            {
                if (this._mementoForCurrentUser.MagnetType == value)
                {
                    return;
                }

                this._mementoForCurrentUser.MagnetType = value;
                this.MagnetTypeUpdated.Raise();
            }
        }

        public string LastUsedWorkspace
        {
            get => this._mementoForCurrentUser.LastUsedWorkspace;
            set
            {
                if (this._mementoForCurrentUser.LastUsedWorkspace == value)
                {
                    return;
                }

                this._mementoForCurrentUser.LastUsedWorkspace = value;
                this.LastUsedWorkspaceUpdated.Raise();
            }
        }

        // A separate copy rebuilt on each user switch, so changes made to this dictionary do not
        // reach the memento.
        public Dictionary<string, DateTime> LocalCharts { get; private set; }

        #endregion

        #region Events

        public event Action OptionsUpdated;

        public event Action MagnetTypeUpdated;

        public event Action LastUsedWorkspaceUpdated;

        #endregion

        #region Private methods

        private void UpdateLocalCharts()
        {
            // Builds a new dictionary with the same keys, taking the Value property of each
            // memento entry as the DateTime.
            this.LocalCharts =
                this._mementoForCurrentUser
                    .LocalCharts
                    .ToDictionary(pair => pair.Key, pair => pair.Value.Value);
        }

        private void OnLoggedIn(CIdLoggedInEventArgs args)
        {
            var loggedInUserService = (ICIdLoggedInUserService)this._cIdMainConnectionStatusProvider;

            if (loggedInUserService.LoggedInUser == null)
            {
                return;
            }

            // A repeated login by the same user keeps the current memento. While _userId is null
            // this comparison is false, so the first login always triggers a load.
            if (this._userId == loggedInUserService.LoggedInUser.UserId)
            {
                return;
            }

            this._setMementoOperation.Start(null, null);
        }

        private Task SetMementoForCurrentUser(IPublicCancellationToken publicCancellationToken)
        {
            var loggedInUserService = (ICIdLoggedInUserService)this._cIdMainConnectionStatusProvider;

            if (loggedInUserService.LoggedInUser == null)
            {
                return Task.CompletedTask;
            }

            this._userId = loggedInUserService.LoggedInUser.UserId;

            // First sight of this user id. If Items is empty and a DefaultItem exists, that item
            // is given to this user; otherwise a new memento is created. For example, the first
            // user 42 takes DefaultItem, while a later user 7 gets a fresh memento because Count
            // is then 1.
            if (!this._perPellaroMemento.Items.ContainsKey(this._userId.Value))
            {
                if (this._perPellaroMemento.Items.Count == 0 && this._perPellaroMemento.DefaultItem != null)
                {
                    this._perPellaroMemento.Items[this._userId.Value] = this._perPellaroMemento.DefaultItem;
                }
                else
                {
                    this._perPellaroMemento.Items[this._userId.Value] = this.CreateAndInitMemento();
                }
            }

            // Later property reads and writes go to this user's entry in the shared map.
            this._mementoForCurrentUser = this._perPellaroMemento.Items[this._userId.Value];
            this.UpdateLocalCharts();
            // Lets listeners re-read options and magnet type after the switch;
            // LastUsedWorkspaceUpdated is not raised here.
            this.RaiseEvents();
            return Task.CompletedTask;
        }

        private ChartSettingsServiceMemento CreateAndInitMemento()
        {
            // The factory returns an untyped result that is cast to the memento type, then filled
            // with initial values by the chart settings initializer.
            var memento = (ChartSettingsServiceMemento)this._mementoFactory.Create(
                typeof(ChartSettingsServiceMemento));
            this._chartSettingsInitializer.InitializeMemento(memento);
            return memento;
        }

        private void RaiseEvents()
        {
            this.OptionsUpdated.Raise();
            this.MagnetTypeUpdated.Raise();
        }

        #endregion

        #region System.IDisposable Members

        // Detaches the login handler through the same cast used in the constructor, then disposes
        // the async operation.
        public void Dispose()
        {
            ((ICIdLoggedInUserService)this._cIdMainConnectionStatusProvider).LoggedIn -= this.OnLoggedIn;
            ((IDisposable)this._setMementoOperation).Dispose();
        }

        #endregion
    }
}
