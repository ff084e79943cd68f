/*
 * Base class for menu item view models that keep their text in step with the current culture. The
 * constructor registers the item as a culture listener, and Dispose removes it. Each culture
 * change is forwarded to the abstract HandleCurrentCultureChanged so that subclasses can rebuild
 * localized text. Subclasses supply IsVisible and Title and call RaiseIsVisibleChanged when
 * visibility flips. They may also override the icon, the top-most flag and the danger flag.
 */
using System;
using Core.Binding.Core;
using Core.Tools.Extensions;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu
{
    public abstract class MenuItemViewModelBase : ViewModel, IMenuItemViewModelBase, ICurrentCultureChangedListener
    {
        private readonly ICurrentCultureService _currentCultureService;

        public abstract bool IsVisible { get; }

        public abstract string Title { get; }

        protected MenuItemViewModelBase(ICurrentCultureService currentCultureService)
        {
            _currentCultureService = currentCultureService;
            // Registration happens in the base constructor, before any derived constructor body
            // runs. Dispose must be called to remove this listener from the service.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
        }

        /// <summary>
        /// This is an explicit interface implementation, so the callback is not on the public
        /// surface. It only routes to the subclass hook.
        /// </summary>
        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            HandleCurrentCultureChanged();
        }

        protected abstract void HandleCurrentCultureChanged();

        public virtual bool IsValidTopMostItem => true;

        public virtual MenuIconType? MenuIconType => null;

        public virtual MenuAdditionalIconType? MenuAdditionalIconType => null;

        public IMobileCommand Command { get; protected set; }

        public bool HasAccent => false;

        public event Action IsVisibleChanged;

        /// <summary>
        /// The danger flag is derived from the icon. With the default null icon the comparison is
        /// false, so an item counts as dangerous only when its icon is Danger.
        /// </summary>
        public virtual bool IsDangerousAction => MenuIconType == Services.Navigation.MenuIconType.Danger;

        protected void RaiseIsVisibleChanged()
        {
            EventExtensions.Raise(IsVisibleChanged);
        }

        public virtual void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
        }
    }
}
