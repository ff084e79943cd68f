/*
 * Page that shows the followers' email statement switches in two groups. InitializeAsync first
 * waits until both filtered follower repositories are ready. It then builds the active group and
 * the stopped group, announces Groups and only then clears IsLoading. Until all of that completes,
 * Groups is null, which Dispose allows for.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    /// <summary>
    /// Email statement switches of the followers: one checkbox group for followers that copy now,
    /// one for those that stopped.
    /// </summary>
    public class EmailStatementsViewModel : PageViewModel<EmptyViewModelParameter>, IEmailStatementsViewModel
    {
        private readonly IEmailStatementsGroupViewModelFactory _groupViewModelFactory;
        private readonly IFollowingStartedFollowerRepository _startedFollowerRepository;
        private readonly IFollowingStoppedFollowerRepository _stoppedFollowerRepository;
        /// <summary>
        /// Starts true so the page reports loading from construction until InitializeAsync has
        /// built the groups.
        /// </summary>
        private bool _isLoading = true;

        public EmailStatementsViewModel(IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory, IValidationAdapterFactory validationAdapterFactory,
            IEmailStatementsGroupViewModelFactory groupViewModelFactory,
            IFollowingStartedFollowerRepository startedFollowerRepository,
            IFollowingStoppedFollowerRepository stoppedFollowerRepository)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _groupViewModelFactory = groupViewModelFactory;
            _startedFollowerRepository = startedFollowerRepository;
            _stoppedFollowerRepository = stoppedFollowerRepository;
        }

        public override string Title => MobileStrings.EmailAlerts_EmailStatements;

        public override string AnalyticScreenId => "CopyEmailStatements";

        public UIThreadCollection<ICheckBoxTreeGroupViewModel> Groups { get; private set; }

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        protected override async Task InitializeAsync(EmptyViewModelParameter parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            // Both repositories are awaited together with the page's token. If either wait is
            // cancelled or throws, Groups stays null and IsLoading stays true.
            await Task.WhenAll(_startedFollowerRepository.ReadyAsync(cancellationToken),
                               _stoppedFollowerRepository.ReadyAsync(cancellationToken));

            // Group order is fixed: active followers first, stopped followers second.
            Groups = new[]
            {
                _groupViewModelFactory.Create(MobileStrings.Copy_Active, _startedFollowerRepository.Followers),
                _groupViewModelFactory.Create(MobileStrings.Copy_CopyingStoppedTitle, _stoppedFollowerRepository.Followers)
            }.AsUIThreadCollection();
            // Groups has a plain auto-property setter that raises nothing, so the change is
            // announced here.
            RaisePropertyChanged(nameof(Groups));
            // IsLoading is cleared only after Groups is announced, so the view never sees loading
            // end while no groups are set.
            IsLoading = false;
        }

        public override void Dispose()
        {
            // Groups is null when the page is disposed before initialization has completed.
            if (Groups != null)
                foreach (var group in Groups)
                    group.Dispose();
            base.Dispose();
        }
    }
}
