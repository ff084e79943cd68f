/*
 * The singleton view-mode state for the Copy container. It keeps UseCard directly in the injected
 * memento and raises UseCardChanged on every change. Switch is the only public way to change it,
 * because the setter is private.
 */
using System;
using Mobile.ViewModels.Base;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels
{
    [Export(InstanceKind.Singleton, ContainerInstance.Copy, typeof(IStrategyProvidersViewModeService))]
    public class StrategyProvidersViewModeService : IStrategyProvidersViewModeService
    {
        private readonly StrategyProvidersViewModeMemento _memento;

        public StrategyProvidersViewModeService(StrategyProvidersViewModeMemento memento)
        {
            _memento = memento;
        }

        public event Action? UseCardChanged;

        public void Switch()
        {
            UseCard = !UseCard;
        }

        public bool UseCard
        {
            get => _memento.UseCard;
            private set
            {
                // The memento is written before the event is raised, so handlers that read UseCard
                // already see the new value.
                _memento.UseCard = value;
                UseCardChanged.Raise();
            }
        }
    }
}
