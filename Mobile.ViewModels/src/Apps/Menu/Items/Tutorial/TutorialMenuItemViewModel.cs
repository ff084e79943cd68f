/*
 * Shows a Tutorial menu entry whose command resets the tutorial. It is visible only while the
 * tutorial's current step is a not-now state. Visibility is recomputed whenever the current-step
 * source is invalidated, and the change is forwarded to the base's visibility notification. The
 * localized title is read again on a culture change. Dispose detaches both handlers and disposes
 * the command.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TestTools.Tutorial;
using Mobile.Domain.Localization;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.ViewModels.Apps.Menu.Items.Tutorial
{
    [Export(InstanceKind.AlwaysNew, typeof(ITutorialMenuItemViewModel))]
    public class TutorialMenuItemViewModel :
        MenuItemViewModelBase,
        ITutorialMenuItemViewModel
    {
        public TutorialMenuItemViewModel(ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            IFactory<IResetTutorialCommand> resetTutorialCommandFactory,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;

            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible),
                CalculateIsVisible);
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title),
                () => MobileStrings.Tutorial);
            // The reset command comes from a factory and is owned by this item, which disposes it.
            Command = resetTutorialCommandFactory.Create();

            _isVisible.Changed += RaiseIsVisibleChanged;
            // Subscribed only after both fields exist, so an early invalidation cannot reach an
            // unassigned field.
            _tutorialCurrentStepValueSource.Invalidated += Invalidated;
        }

        public override string Title
        {
            get
            {
                return _title.Value;
            }
        }

        public override MenuIconType? MenuIconType
        {
            get
            {
                return Services.Navigation.MenuIconType.Tutorial;
            }
        }

        public override bool IsVisible
        {
            get
            {
                return _isVisible.Value;
            }
        }

        private void Invalidated()
        {
            _isVisible.Refresh();
        }

        /// <summary>
        /// A type test on the current step. For example, a step that implements
        /// INotNowTutorialState gives true, while any other step, or a null value, gives false.
        /// </summary>
        private bool CalculateIsVisible()
        {
            return _tutorialCurrentStepValueSource.Value is INotNowTutorialState;
        }

        protected override void HandleCurrentCultureChanged()
        {
            _title.Refresh();
        }

        public override void Dispose()
        {
            _isVisible.Changed -= RaiseIsVisibleChanged;
            _tutorialCurrentStepValueSource.Invalidated -= Invalidated;
            Command?.Dispose();

            base.Dispose();
        }

        private readonly ICalculatedField<string> _title;
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;
        private readonly ICalculatedField<bool> _isVisible;
    }
}
