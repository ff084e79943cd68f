/*
 * Represents the tutorial step that asks the user to tap a highlighted symbol and then waits for
 * the resulting navigation. It listens to the top view model service, and once the navigatable
 * view model type becomes one assignable to ISymbolOverviewViewModel, it asks the state machine to
 * move to ChartViewMainScreen. The subscription is made in the constructor and removed in Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.FromTestUtils, typeof(ICloserLookAtSymbolTutorialState))]
    public class CloserLookAtSymbolTutorialState : TutorialStateBase, ICloserLookAtSymbolTutorialState
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public CloserLookAtSymbolTutorialState(ITopViewModelService topViewModelService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy) : base(TutorialStep.CloserLookAtSymbol)
        {
            _topViewModelService = topViewModelService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            // Only navigation that happens after this subscription counts, so a symbol overview
            // that is already on top does not trigger the move.
            _topViewModelService.TypeOfNavigatableViewModelChanged += OnTypeOfNavigatableViewModelChanged;
        }

        #region Tutorial properties

        public override string Id => "4";

        public override string AnimationFileName => "closer_look_at_symbol.json";

        public override int? AbsoluteProgressBarValueIncrease => 15;

        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings
                .Tutorial_LetsTakeCloserLookAtOneOfThemPleaseTapOnTheHighlightedArea);
        }

        private void OnTypeOfNavigatableViewModelChanged()
        {
            // A null type or navigation to any other screen is ignored, so the step stays active
            // until a symbol overview is opened. A derived overview type also counts, because the
            // test is assignability, not equality.
            if (_topViewModelService.TypeOfNavigatableViewModel != null &&
                _topViewModelService.TypeOfNavigatableViewModel.IsAssignableTo<ISymbolOverviewViewModel>())
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.ChartViewMainScreen);
            }
        }

        public override void Dispose()
        {
            _topViewModelService.TypeOfNavigatableViewModelChanged -= OnTypeOfNavigatableViewModelChanged;
            base.Dispose();
        }
    }
}
